/*
 * Maps a nullable bool to one of three PaymentDifferenceType display names and back, so a
 * three-state filter can show All, Yes or No: null pairs with All, true with Yes and false with
 * No.
 */
namespace Belvinix.Client.Modules.AccountingModule.Converters
{
    #region

    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Belvinix.Common.Enumerations;

    #endregion

    public class BoolToPaymentDifferenceConverter : IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a bool, null included, becomes null here and so shows All.
            var paymentDifference = value as bool?;

            if (paymentDifference == null)
            {
                return PaymentDifferenceType.All.DisplayName;
            }

            if (paymentDifference == true)
            {
                return PaymentDifferenceType.Yes.DisplayName;
            }

            return PaymentDifferenceType.No.DisplayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var paymentDifferenceText = value as string;

            if (paymentDifferenceText == PaymentDifferenceType.All.DisplayName)
            {
                return null;
            }

            if (paymentDifferenceText == PaymentDifferenceType.Yes.DisplayName)
            {
                return true;
            }

            // Any other text, including null or a name that matches none of the three, falls
            // through to false rather than null.
            return false;
        }

        #endregion
    }
}
