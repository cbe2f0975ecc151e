/*
 * Turns a billing-law code held as a nullable int into the localized display name of the matching
 * BillingLawType, for display only; ConvertBack throws NotSupportedException, so a binding that
 * writes back fails.
 */
namespace Belvinix.Client.Modules.AccountingModule.Converters
{
    #region

    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Belvinix.Common.Enumerations;

    #endregion

    public class NullableToBillingLawConverter : IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a boxed int becomes null here. The checks below run in order,
            // and the first type whose Value equals the code decides the result.
            int? code = value as int?;
            if (code == BillingLawType.Ivg.Value)
            {
                return BillingLawType.Ivg.LocalizedDisplayName;
            }
            if (code == BillingLawType.Kvg.Value)
            {
                return BillingLawType.Kvg.LocalizedDisplayName;
            }
            if (code == BillingLawType.KvgUv.Value)
            {
                return BillingLawType.KvgUv.LocalizedDisplayName;
            }
            if (code == BillingLawType.Mvg.Value)
            {
                return BillingLawType.Mvg.LocalizedDisplayName;
            }
            if (code == BillingLawType.Undefined.Value)
            {
                return BillingLawType.Undefined.LocalizedDisplayName;
            }
            if (code == BillingLawType.Uvg.Value)
            {
                return BillingLawType.Uvg.LocalizedDisplayName;
            }
            if (code == BillingLawType.Vvg.Value)
            {
                return BillingLawType.Vvg.LocalizedDisplayName;
            }

            // A code that matches none of the seven listed types yields null rather than the
            // Undefined type's name.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
