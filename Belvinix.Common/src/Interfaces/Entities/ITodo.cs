using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A task that may name an assignee, a creator and a patient; all three are optional.
  /// </summary>
  public interface ITodo : IEntity, INotifyPropertyChanged, IDateable
  {
    string Text { get; set; }
    /// <summary>
    /// Settable flag; a done task stays stored.
    /// </summary>
    bool IsDone { get; set; }

    int? UserId { get; set; }
    IUser User { get; set; }

    int? CreatorId { get; set; }
    IUser Creator { get; set; }

    int? PatientId { get; set; }
    IPatient Patient { get; set; }
  }
}
