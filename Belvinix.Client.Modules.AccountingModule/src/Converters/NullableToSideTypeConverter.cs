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
        /// Returns the side's code (null for None). Any other value, such as the null that the
        /// ComboBox passes when it loses its items, leaves the source unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var side = value as SideType;
            return side != null ? side.Value : Binding.DoNothing;
        }

        #endregion
    }
}
