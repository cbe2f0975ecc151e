/*
 * Nullable ids let a doctor exist without an address, a bank address or a canton. The dignity
 * links have only a getter, so they change through AddDignitySection and RemoveDignitySection.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// The Swiss billing details of a doctor: numbers, bank and ESR account, dignities.
  /// </summary>
  public interface IDoctorCh : IDoctor, IStaff, IUser, IEntity, INotifyPropertyChanged
  {
    string EanNumber { get; set; }
    string ZsrNumber { get; set; }
    string NifNumber { get; set; }
    int? Canton { get; set; }
    /// <summary>
    /// The address ids stand beside the Address and BankAddress properties, and null means no
    /// address.
    /// </summary>
    int? AddressId { get; set; }
    string BankName { get; set; }
    int? BankAddressId { get; set; }
    string BankEsrAccount { get; set; }
    string EsrParticipantNumber { get; set; }
    string VatNumber { get; set; }
    IEnumerable<IDoctorDignitySectionEntry> DoctorDignitySectionEntries { get; }
    IAddress Address { get; set; }
    IAddress BankAddress { get; set; }
    void AddDignitySection(IDignitySection ds);
    void RemoveDignitySection(IDignitySection ds);
  }
}
