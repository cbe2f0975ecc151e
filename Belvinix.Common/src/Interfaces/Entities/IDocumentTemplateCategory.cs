using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A category of report templates.
  /// </summary>
  public interface IDocumentTemplateCategory : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
  }
}
