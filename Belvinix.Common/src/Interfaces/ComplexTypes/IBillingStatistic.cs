/*
 * A biller's turnover statistic, made of flat decimal amounts, patient counts, time spans and two
 * detail lists.
 */
using System;
using System.Collections.Generic;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The turnover statistic of a biller, split by who provided the services.
  /// </summary>
  public interface IBillingStatistic
  {
    string BillerName { get; set; }
    /// <summary>
    /// The amounts form five groups (Personal, NonDoctors, OtherDoctors, Biller, Total). Each group
    /// has Custom, Consumable, Drugs and Tarmed, plus its own Total.
    /// </summary>
    decimal AmountPersonalCustom { get; set; }
    decimal AmountPersonalConsumable { get; set; }
    decimal AmountPersonalDrugs { get; set; }
    decimal AmountPersonalTarmed { get; set; }
    decimal AmountPersonalTotal { get; set; }
    decimal AmountNonDoctorsCustom { get; set; }
    decimal AmountNonDoctorsConsumable { get; set; }
    decimal AmountNonDoctorsDrugs { get; set; }
    decimal AmountNonDoctorsTarmed { get; set; }
    decimal AmountNonDoctorsTotal { get; set; }
    decimal AmountOtherDoctorsCustom { get; set; }
    decimal AmountOtherDoctorsConsumable { get; set; }
    decimal AmountOtherDoctorsDrugs { get; set; }
    decimal AmountOtherDoctorsTarmed { get; set; }
    decimal AmountOtherDoctorsTotal { get; set; }
    decimal AmountBillerCustom { get; set; }
    decimal AmountBillerConsumable { get; set; }
    decimal AmountBillerDrugs { get; set; }
    decimal AmountBillerTarmed { get; set; }
    decimal AmountBillerTotal { get; set; }
    decimal AmountTotalCustom { get; set; }
    decimal AmountTotalConsumable { get; set; }
    decimal AmountTotalDrugs { get; set; }
    decimal AmountTotalTarmed { get; set; }
    decimal AmountTotalTotal { get; set; }
    /// <summary>
    /// Two patient counts, one for the biller's own patients and one overall.
    /// </summary>
    int TotalPatientsSelf { get; set; }
    int TotalPatientsTotal { get; set; }
    /// <summary>
    /// Durations as TimeSpan, not minutes or decimals.
    /// </summary>
    TimeSpan TimeNarrowerSense { get; set; }
    TimeSpan TimeTotal { get; set; }
    TimeSpan TimeRoom { get; set; }
    /// <summary>
    /// Read-only sequences of ISubBillingStatistic, which splits one provider's turnover into the
    /// same four categories and a total.
    /// </summary>
    IEnumerable<ISubBillingStatistic> NonDoctorDetail { get; }
    IEnumerable<ISubBillingStatistic> OtherDoctorDetail { get; }
  }
}
