/*
 * Turns a billing-mode code held as a nullable int into the localized display name of the matching
 * BillingModeType, one way only, since ConvertBack throws NotSupportedException.
 */
namespace Belvinix.Client.Modules.AccountingModule.Converters
{
    #region

    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Belvinix.Common.Enumerations;

    #endregion

    public class NullableToBillingTypeConverter : IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-int values become null; each check compares the code with one type's Value in
            // turn, so the first match decides.
            int? code = value as int?;
            if (code == BillingModeType.TiersGarant.Value)
            {
                return BillingModeType.TiersGarant.LocalizedDisplayName;
            }
            if (code == BillingModeType.TiersPayant.Value)
            {
                return BillingModeType.TiersPayant.LocalizedDisplayName;
            }
            if (code == BillingModeType.TiersPayantPlusCopy.Value)
            {
                return BillingModeType.TiersPayantPlusCopy.LocalizedDisplayName;
            }
            if (code == BillingModeType.Undefined.Value)
            {
                return BillingModeType.Undefined.LocalizedDisplayName;
            }

            // Codes outside the four listed modes return null, not the Undefined mode's name.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
