/*
 * Lists the Swiss cantons as Enumeration instances whose display names are the two-letter canton
 * codes. Values run from 0 (AG) to 25 (ZH) in alphabetical code order. Undefined stands for no
 * canton and has a null value. Only the private constructor gives an instance a value, so the set
 * is fixed to the fields declared here.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class CantonType : Enumeration
    {
        /// <summary>
        /// The null value keeps an unset canton apart from AG, which holds 0.
        /// </summary>
        public static CantonType Undefined = new CantonType(null, "Undefined");
        public static CantonType Ag = new CantonType(0, "AG");
        public static CantonType Ai = new CantonType(1, "AI");
        public static CantonType Ar = new CantonType(2, "AR");
        public static CantonType Be = new CantonType(3, "BE");
        public static CantonType Bl = new CantonType(4, "BL");
        public static CantonType Bs = new CantonType(5, "BS");
        public static CantonType Fr = new CantonType(6, "FR");
        public static CantonType Ge = new CantonType(7, "GE");
        public static CantonType Gl = new CantonType(8, "GL");
        public static CantonType Gr = new CantonType(9, "GR");
        public static CantonType Ju = new CantonType(10, "JU");
        public static CantonType Lu = new CantonType(11, "LU");
        public static CantonType Ne = new CantonType(12, "NE");
        public static CantonType Nw = new CantonType(13, "NW");
        public static CantonType Ow = new CantonType(14, "OW");
        public static CantonType Sg = new CantonType(15, "SG");
        public static CantonType Sh = new CantonType(16, "SH");
        public static CantonType So = new CantonType(17, "SO");
        public static CantonType Sz = new CantonType(18, "SZ");
        public static CantonType Tg = new CantonType(19, "TG");
        public static CantonType Ti = new CantonType(20, "TI");
        public static CantonType Ur = new CantonType(21, "UR");
        public static CantonType Vd = new CantonType(22, "VD");
        public static CantonType Vs = new CantonType(23, "VS");
        public static CantonType Zg = new CantonType(24, "ZG");
        public static CantonType Zh = new CantonType(25, "ZH");

        /// <summary>
        /// This parameterless constructor assigns nothing here, so the value and display name are
        /// whatever the base parameterless constructor leaves.
        /// </summary>
        public CantonType()
        {
        }

        private CantonType(int? value, String displayName) : base(value, displayName)
        {
        }
    }
}
