/*
 * Builds and reads the padded "NAME:value" lines used by both Möller-Wedel protocols. The plain
 * methods take a side and write a 7-character name plus an _R or _L suffix, and the ...New methods
 * write a 5-character name with no side. Every value goes through Number for its sign and decimals
 * and is right-aligned to 7 characters, which is why the parse patterns allow optional whitespace
 * around the colon.
 */
using System;
using System.Globalization;
using Common.Extensions;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.MoellerWedel
{
    public static class MoellerWedelHelper
    {
        /// <summary>
        /// With -1.25 and SideType.Right, Number gives "- 1.25" and Join gives "SPH_F_R: - 1.25".
        /// Any side other than Left is written as R.
        /// </summary>
        public static string Sph(decimal value, SideType side)
        {
            var left = side == SideType.Left ? "SPH_F_L" : "SPH_F_R";

            var right = Number(value, true, true);

            return Join(left, right);
        }

        /// <summary>
        /// With 0.5, the result is "SPH_F: + 0.50". The name is padded to 5 characters and the
        /// value to 7.
        /// </summary>
        public static string SphNew(decimal value)
        {
            var right = Number(value, true, true);

            return JoinNew("SPH_F", right);
        }

        /// <summary>
        /// Returns null both for a null input and for text that still fails to parse once spaces
        /// and plus signs are removed, so a bad field leaves the property empty instead of
        /// throwing.
        /// </summary>
        public static decimal? Sph(string value)
        {
            if (value == null)
            {
                return null;
            }

            decimal result;
            // Strips spaces and plus signs so "- 1.25" and "+ 0.50" parse; the minus sign is kept.
            if (!decimal.TryParse(value.Replace(" ", "").Replace("+", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// The cylinder uses the same text rules as the sphere.
        /// </summary>
        public static decimal? Cyl(string value)
        {
            return Sph(value);
        }

        public static string Cyl(decimal value, SideType side)
        {
            var left = side == SideType.Left ? "CYL_L" : "CYL_R";

            var right = Number(value, true, true);

            return Join(left, right);
        }

        public static string CylNew(decimal value)
        {
            var right = Number(value, true, true);

            return JoinNew("CYL", right);
        }

        /// <summary>
        /// The axis has no sign and no decimals. A value of 90 gives "AXIS_R:     90".
        /// </summary>
        public static string Axs(decimal value, SideType side)
        {
            var left = side == SideType.Left ? "AXIS_L" : "AXIS_R";

            var right = Number(value, false, false);

            return Join(left, right);
        }

        public static string AxsNew(decimal value)
        {
            var right = Number(value, false, false);

            return JoinNew("AXIS", right);
        }

        /// <summary>
        /// Unlike PdNew, this writes two decimals: 64 gives "PD_G   :  64.00".
        /// </summary>
        public static string Pd(decimal value)
        {
            var right = Number(value, false, true);

            return Join("PD_G", right);
        }

        public static string PdNew(decimal value)
        {
            var right = Number(value, false, false);

            return JoinNew("PD", right);
        }

        /// <summary>
        /// With both flags set, the sign is written separately, followed by a space and the
        /// absolute value, so 0 gives "+ 0.00" and -0.25 gives "- 0.25". With only decimals, 64
        /// gives "64.00". With neither flag, the value is written with no decimals.
        /// </summary>
        private static string Number(decimal number, bool hasSign, bool hasDecimals)
        {
            if (hasDecimals)
            {
                if (hasSign)
                {
                    var sign = number >= 0 ? "+" : "-";
                    return string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00}", sign, Math.Abs(number));
                }

                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", number);
            }

            if (hasSign)
            {
                var sign = number >= 0 ? "+" : "-";
                return string.Format(CultureInfo.InvariantCulture, "{0} {1:0}", sign, number);
            }

            return string.Format(CultureInfo.InvariantCulture, "{0:0}", number);
        }

        private static string Left(string str)
        {
            return str.PadRight(7, ' ');
        }

        private static string Right(string str)
        {
            return str.PadLeft(7, ' ');
        }

        /// <summary>
        /// Pads the name to 7 characters on the right and the value to 7 on the left. Longer
        /// strings are kept whole, not cut.
        /// </summary>
        private static string Join(string left,string right)
        {
            return string.Format("{0}:{1}", Left(left), Right(right));
        }

        /// <summary>
        /// Same as Join, but the name is padded to 5 characters, so "CYL" becomes "CYL  " and "PD"
        /// becomes "PD   ".
        /// </summary>
        private static string JoinNew(string left, string right)
        {
            return string.Format("{0}:{1}", left.PadRight(5, ' '), Right(right));
        }
    }
}
