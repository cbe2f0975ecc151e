using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// Links a doctor to a dignity section.
  /// </summary>
  public interface IDoctorDignitySectionEntry : IEntity, INotifyPropertyChanged
  {
    int DoctorId { get; set; }
    int DignitySectionId { get; set; }
  }
}
