/*
 * Holds optional decimal measurements, any of which may be unset: SineCorrectione, WithOwnGlasses,
 * best corrected and near visual acuity, intraocular pressure, MaxBc and Pinhole.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtNumericValue : IEntity, INotifyPropertyChanged
  {
    decimal? SineCorrectione { get; set; }
    decimal? WithOwnGlasses { get; set; }
    decimal? BestCorrectedVisualAcuity { get; set; }
    decimal? NearVisualAcuity { get; set; }

    decimal? IntraocularPressure { get; set; }
    decimal? MaxBc { get; set; }
    decimal? Pinhole { get; set; }
  }
}
