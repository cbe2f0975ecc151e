/*
 * Holds the same optional lens and prism fields as a glasses value, plus an optional visual
 * acuity; Text is get-only.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtSubjectiveRefractionValue : IEntity, INotifyPropertyChanged
  {
    decimal? Sphere { get; set; }
    decimal? Cylinder { get; set; }
    decimal? Axis { get; set; }
    decimal? Addition { get; set; }
    decimal? VisualAcuity { get; set; }

    decimal? PrismH { get; set; }
    char? PrismHBase { get; set; }
    decimal? PrismV { get; set; }
    char? PrismVBase { get; set; }

    string Text { get; }
  }
}
