using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A report template of a category, with the data sources it is filled from.
  /// </summary>
  public interface IDocumentTemplate : IEntity, INotifyPropertyChanged
  {
    string Title { get; set; }
    IDocumentTemplateCategory Category { get; }
    IEnumerable<IDocumentDataSource> DataSources { get; }

    void AddDataSource(IDocumentDataSource source);
    void RemoveDataSource(IDocumentDataSource source);
  }
}
