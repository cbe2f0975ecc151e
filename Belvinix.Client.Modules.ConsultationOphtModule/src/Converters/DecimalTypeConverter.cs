/*
 * Converts between a decimal and its text for property editing. Any string converts in, a decimal
 * converts out as text with two places, and other types are left to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Converters
{
    /// <summary>
    /// Shows a measured decimal with two places ("1.50") and reads one back; an empty text is no
    /// value.
    /// </summary>
    public class DecimalTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            // Blank or whitespace text gives a null decimal. Other text is parsed with the given
            // culture, or the current one if none is given, so "1,5" reads as 1.5 under a culture
            // whose decimal separator is a comma. Text that does not parse throws a
            // FormatException.
            return string.IsNullOrWhiteSpace(text) ? (decimal?)null : decimal.Parse(text, culture ?? CultureInfo.CurrentCulture);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is decimal)
                return ((decimal)value).ToString("0.00", culture ?? CultureInfo.CurrentCulture);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
