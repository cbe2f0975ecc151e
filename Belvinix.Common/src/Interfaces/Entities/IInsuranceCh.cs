using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// The Swiss details of an insurance: EAN and BAG numbers and the laws it covers.
  /// </summary>
  public interface IInsuranceCh : IInsurance, IEntity, INotifyPropertyChanged
  {
    string InsurerEan { get; set; }
    string RecipientEan { get; set; }
    string BagNumber { get; set; }
    bool AcceptsTiersPayant { get; set; }
    bool ProvidesKvg { get; set; }
    bool ProvidesUvg { get; set; }
    bool ProvidesIvg { get; set; }
    bool ProvidesMvg { get; set; }
    bool ProvidesVvg { get; set; }
  }
}
