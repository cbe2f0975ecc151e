/*
 * ShortName has no setter, and a null AddressId allows an insurance without an address.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// An insurance company.
  /// </summary>
  public interface IInsurance : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    string ShortName { get; }
    int? AddressId { get; set; }
  }
}
