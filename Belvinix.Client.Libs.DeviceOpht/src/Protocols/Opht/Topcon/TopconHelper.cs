/*
 * Static converters between nullable numbers and the fixed-width text fields of the Topcon
 * protocol, each as a format/parse pair. Parsers strip spaces (and, for most, plus signs) and
 * return null when the rest does not parse. Null values format as blanks of the field width,
 * except visual acuity, which sends a fixed marker.
 */
using System.Globalization;
using System.Linq;
using Common.Extensions;
using Belvinix.Client.Libs.DeviceOpht.Core;

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon
{
    public static class TopconHelper
    {
        //+-00.00
        public static string Sph6(decimal? value)
        {
            if (value == null)
                return "      ";

            // The sign is written apart from the magnitude so values under 100 fill six
            // characters: -1.25 gives "- 1.25", 12.5 gives "+12.50", zero gets "+".
            return (value < 0 ? "-{0}" : "+{0}").F(string.Format(CultureInfo.InvariantCulture, "{0:0.00}", value).Replace("-", "").PadLeft(5));
        }

        public static decimal? Sph6(this string data)
        {
            // Removing plus signs and spaces turns "- 1.25" into -1.25 and a blank field into
            // null.
            data = data.Replace('+', ' ').Replace(" ", "");
            decimal result;
            if (decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                return result;
            return null;
        }

        //000
        public static string Axs3(int? value)
        {
            if (value == null)
                return "   ";

            // Right-aligned in three characters: 5 gives "  5".
            return string.Format(CultureInfo.InvariantCulture, "{0:0}", value).PadLeft(3);
        }

        public static int? Axs3(this string data)
        {
            data = data.Replace('+', ' ').Replace(" ", "");
            int result;
            // Unlike the decimal parsers, this uses current-culture integer parsing.
            if (int.TryParse(data, out result))
                return result;
            return null;
        }

        //00.0
        public static string Pd4(decimal? value)
        {
            if (value == null)
                return "    ";

            // One decimal, right-aligned in four: 63 gives "63.0", 6 gives " 6.0".
            return string.Format(CultureInfo.InvariantCulture, "{0:0.0}", value).PadLeft(4);
        }

        public static decimal? Pd4(this string data)
        {
            data = data.Replace('+', ' ').Replace(" ", "");
            decimal result;
            if (decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                return result;
            return null;
        }

        //0.000 OR 0.000>
        //20.000
        public static string Va6(decimal? value)
        {
            if (value == null)
                return "0.05 >";

            // The value is replaced by what VaTable.GetLower returns; a result of 0 is sent as the
            // same marker as null.
            value = VaTable.GetLower(value.Value);
            if (value == 0)
                return "0.05 >";

            var v = value.Value.ToString(CultureInfo.InvariantCulture);
            // A whole number such as 1 gets ".0" appended, then pads right to "1.0   ".
            if (!v.Contains('.'))
                v += ".0";
            return v.PadRight(6);
        }

        public static decimal? Va6(string data)
        {
            // Any '>' reads as zero, so the "0.05 >" marker comes back as 0, not 0.05.
            if (data.Contains('>'))
                return decimal.Zero;

            data = data.Replace(" ", "");
            decimal result;
            if (decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                return result;
            return null;
        }

        //0.00
        public static string Add4(decimal? value)
        {
            if (value == null)
                return "    ";

            // No sign and no padding: 0.75 gives "0.75".
            return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", value);
        }

        public static decimal? Add4(this string data)
        {
            data = data.Replace(" ", "");
            decimal result;
            if (decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                return result;
            return null;
        }

        //00.00
        public static string Rad5(decimal? value)
        {
            if (value == null)
                return "     ";

            // Two integer digits are forced: 7.8 gives "07.80".
            return string.Format(CultureInfo.InvariantCulture, "{0:00.00}", value);
        }

        public static decimal? Rad5(this string data)
        {
            data = data.Replace(" ", "");
            decimal result;
            if (decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                return result;
            return null;
        }
    }
}
