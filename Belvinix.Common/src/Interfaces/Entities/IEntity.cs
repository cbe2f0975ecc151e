using System.ComponentModel;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// The common surface of every entity: its key, its change flag, copying, validation and reverting.
  /// </summary>
  public interface IEntity : INotifyPropertyChanged
  {
    int Id { get; set; }
    bool IsChanged { get; set; }

    IEntity Copy();

    /// <summary>
    /// Checks the validation attributes and announces the errors; true when there are none.
    /// </summary>
    bool Validate(IChildWindowService childWindowService);

    void RevertToOriginal(IRepository repository);
  }
}
