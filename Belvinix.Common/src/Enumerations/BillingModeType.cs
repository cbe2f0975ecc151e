/*
 * Holds the BillingModeType instances: Undefined with a null value and three modes numbered 0 to
 * 2. Each display name equals its field name.
 */
namespace Belvinix.Common.Enumerations
{
    public class BillingModeType : Enumeration
    {
        public static BillingModeType Undefined = new BillingModeType(null, "Undefined");
        public static BillingModeType TiersGarant = new BillingModeType(0, "TiersGarant");
        public static BillingModeType TiersPayant = new BillingModeType(1, "TiersPayant");
        public static BillingModeType TiersPayantPlusCopy = new BillingModeType(2, "TiersPayantPlusCopy");

        /// <summary>
        /// Leaves value and display name to the base default constructor.
        /// </summary>
        public BillingModeType()
        {
        }

        private BillingModeType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
