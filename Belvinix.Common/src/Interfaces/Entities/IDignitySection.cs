using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A TARMED dignity or section that doctors can hold.
  /// </summary>
  public interface IDignitySection : IEntity, INotifyPropertyChanged
  {
    string Text { get; }
    IEnumerable<IDoctorDignitySectionEntry> Entries { get; }
  }
}
