/*
 * Holds the BillingLawType instances, each handing the Enumeration base a value and an upper-case
 * display name. The display name, such as KVG_UV for KvgUv, differs from the field name.
 */
namespace Belvinix.Common.Enumerations
{
    public class BillingLawType : Enumeration
    {
        public static BillingLawType Undefined = new BillingLawType(null, "Undefined");
        public static BillingLawType Kvg = new BillingLawType(0, "KVG");
        public static BillingLawType KvgUv = new BillingLawType(1, "KVG_UV");
        public static BillingLawType Uvg = new BillingLawType(2, "UVG");
        public static BillingLawType Ivg = new BillingLawType(3, "IVG");
        public static BillingLawType Mvg = new BillingLawType(4, "MVG");
        public static BillingLawType Vvg = new BillingLawType(5, "VVG");

        /// <summary>
        /// Sets no value or name; the named instances come only from the private constructor.
        /// </summary>
        public BillingLawType()
        {
        }

        private BillingLawType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
