/*
 * Holds two optional readings, numbered 1 and 2, each with a decimal radius, a decimal Dioptrine
 * and an integer axis; Text is get-only.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtKeratometryValue : IEntity, INotifyPropertyChanged
  {
    decimal? Radius1 { get; set; }
    decimal? Radius2 { get; set; }

    decimal? Dioptrine1 { get; set; }
    decimal? Dioptrine2 { get; set; }

    int? Axis1 { get; set; }
    int? Axis2 { get; set; }

    string Text { get; }
  }
}
