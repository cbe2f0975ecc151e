/*
 * Shows a booking's reading type, stored as 0 or 1, as the matching BookingReadingType display
 * name, and maps a chosen name back to that number.
 */
namespace Belvinix.Client.Modules.AccountingModule.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Belvinix.Common.Enumerations;

    public class ReadingTypeToStringConverter : IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // 0 means Esr and 1 means Manual; null, a non-int value or any other number shows the
            // Undefined name.
            switch (value as int?)
            {
                case 0:
                    return BookingReadingType.Esr.DisplayName;
                case 1:
                    return BookingReadingType.Manual.DisplayName;
            }

            return BookingReadingType.Undefined.DisplayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The trip back loses data: a code such as 5 shows as Undefined and comes back as
            // null, and so does text matching no name.
            string readingTypeText = value as string;

            if (readingTypeText == BookingReadingType.Undefined.DisplayName)
            {
                return null;
            }

            if (readingTypeText == BookingReadingType.Esr.DisplayName)
            {
                return 0;
            }

            if (readingTypeText == BookingReadingType.Manual.DisplayName)
            {
                return 1;
            }

            return null;
        }

        #endregion
    }
}
