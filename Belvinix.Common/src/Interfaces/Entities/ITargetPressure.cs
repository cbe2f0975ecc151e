/*
 * Holds two required integer values, one for OD and one for OS.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface ITargetPressure : IEntity, INotifyPropertyChanged
  {
    int ValueOD { get; set; }
    int ValueOS { get; set; }
  }
}
