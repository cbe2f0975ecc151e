/*
 * A postal address entity that raises PropertyChanged notifications.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A postal address.
  /// </summary>
  public interface IAddress : IEntity, INotifyPropertyChanged
  {
    string Additive { get; set; }
    string PoBox { get; set; }
    string Street1 { get; set; }
    string Street2 { get; set; }
    string Zip { get; set; }
    string City { get; set; }
    string Country { get; set; }
    /// <summary>
    /// Read-only, the only member here without a setter.
    /// </summary>
    string ZipAndCity { get; }
  }
}
