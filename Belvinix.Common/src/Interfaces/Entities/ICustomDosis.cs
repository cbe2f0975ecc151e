using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A dosis text defined by the practice.
  /// </summary>
  public interface ICustomDosis : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    string Text { get; set; }
  }
}
