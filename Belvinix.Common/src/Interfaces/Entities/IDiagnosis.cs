using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A diagnosis of a catalogue that an invoice can carry.
  /// </summary>
  public interface IDiagnosis : IEntity, INotifyPropertyChanged
  {
    string Code { get; }

    /// <summary>
    /// Selection state in the diagnosis list of an invoice.
    /// </summary>
    bool IsSelected { get; set; }
  }
}
