/*
 * Holds optional lens values: sphere, cylinder, axis, addition, and a horizontal and a vertical
 * prism, each with a single-character base; Text is get-only.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtGlassesValue : IEntity, INotifyPropertyChanged
  {
    decimal? Sphere { get; set; }
    decimal? Cylinder { get; set; }
    decimal? Axis { get; set; }
    decimal? Addition { get; set; }

    decimal? PrismH { get; set; }
    char? PrismHBase { get; set; }
    decimal? PrismV { get; set; }
    char? PrismVBase { get; set; }

    string Text { get; }
  }
}
