namespace Belvinix.Client.Modules.AccountingModule.Converters
{
    #region

    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Belvinix.Common.Enumerations;

    #endregion

    public class NullableToSideTypeConverter : IValueConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// A non-int value is passed on to FromValue as null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Enumeration.FromValue<SideType>(value as int?);
        }

        /// <summary>
        /// Throws when the value is not a SideType, because the null result of the cast is
        /// dereferenced.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as SideType).Value;
        }

        #endregion
    }
}
