using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A named data source of a template; Type holds a DocumentDataType value.
  /// </summary>
  public interface IDocumentDataSource : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    int TemplateId { get; set; }
    int? Type { get; set; }
  }
}
