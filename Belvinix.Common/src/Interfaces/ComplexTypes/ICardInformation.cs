/*
 * The fields read from an insurance card: identity, gender and insurance numbers with expiry.
 */
using System;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The data read from an insurance card.
  /// </summary>
  public interface ICardInformation
  {
    Guid Guid { get; set; }
    string FirstName { get; set; }
    string LastName { get; set; }
    /// <summary>
    /// Nullable, unlike the dates below, so a card may leave the gender unset.
    /// </summary>
    int? Gender { get; set; }
    DateTime BirthDate { get; set; }
    string AhvNumber { get; set; }
    string InsuranceBagNumber { get; set; }
    string InsuranceCardNumber { get; set; }
    /// <summary>
    /// A non-nullable DateTime, so an unset expiry holds DateTime's default.
    /// </summary>
    DateTime InsuranceExpiryDate { get; set; }
  }
}
