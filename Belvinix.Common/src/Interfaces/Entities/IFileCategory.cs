using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A category of patient files.
  /// </summary>
  public interface IFileCategory : IEntity, INotifyPropertyChanged
  {
    string CategoryName { get; set; }
  }
}
