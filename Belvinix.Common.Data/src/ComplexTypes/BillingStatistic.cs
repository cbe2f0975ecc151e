/*
 * Billing amounts for one biller, split into Personal, NonDoctors, OtherDoctors, Biller and Total
 * groups. Each group is further split into custom, consumable, drugs and Tarmed categories. The
 * class also holds patient counts and three time spans. The non-doctor and other-doctor groups
 * carry per-person detail rows as SubBillingStatistic. Every Total property is stored rather than
 * computed from its parts, so the values are only as consistent as the code that fills them.
 */
using System;
using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class BillingStatistic : IBillingStatistic
    {
        /// <summary>
        /// Amounts use decimal, so sums of currency values stay exact in base ten.
        /// </summary>
        public string BillerName { get; set; }
        public decimal AmountPersonalCustom { get; set; }
        public decimal AmountPersonalConsumable { get; set; }
        public decimal AmountPersonalDrugs { get; set; }
        public decimal AmountPersonalTarmed { get; set; }
        public decimal AmountPersonalTotal { get; set; }
        public decimal AmountNonDoctorsCustom { get; set; }
        public decimal AmountNonDoctorsConsumable { get; set; }
        public decimal AmountNonDoctorsDrugs { get; set; }
        public decimal AmountNonDoctorsTarmed { get; set; }
        public decimal AmountNonDoctorsTotal { get; set; }
        public decimal AmountOtherDoctorsCustom { get; set; }
        public decimal AmountOtherDoctorsConsumable { get; set; }
        public decimal AmountOtherDoctorsDrugs { get; set; }
        public decimal AmountOtherDoctorsTarmed { get; set; }
        public decimal AmountOtherDoctorsTotal { get; set; }
        public decimal AmountBillerCustom { get; set; }
        public decimal AmountBillerConsumable { get; set; }
        public decimal AmountBillerDrugs { get; set; }
        public decimal AmountBillerTarmed { get; set; }
        public decimal AmountBillerTotal { get; set; }
        public decimal AmountTotalCustom { get; set; }
        public decimal AmountTotalConsumable { get; set; }
        public decimal AmountTotalDrugs { get; set; }
        public decimal AmountTotalTarmed { get; set; }
        public decimal AmountTotalTotal { get; set; }
        public IEnumerable<SubBillingStatistic> NonDoctorDetail { get; set; }
        public IEnumerable<SubBillingStatistic> OtherDoctorDetail { get; set; }
        public int TotalPatientsSelf { get; set; }
        public int TotalPatientsTotal { get; set; }
        public TimeSpan TimeNarrowerSense { get; set; }
        public TimeSpan TimeTotal { get; set; }
        public TimeSpan TimeRoom { get; set; }

        /// <summary>
        /// Read-only interface view of the same list, returned through IEnumerable covariance
        /// without copying; the interface has no setter.
        /// </summary>
        IEnumerable<ISubBillingStatistic> IBillingStatistic.NonDoctorDetail
        {
            get { return NonDoctorDetail; }
        }
        /// <summary>
        /// Same covariant, read-only view for the other-doctor detail rows.
        /// </summary>
        IEnumerable<ISubBillingStatistic> IBillingStatistic.OtherDoctorDetail
        {
            get { return OtherDoctorDetail; }
        }

    }
}
