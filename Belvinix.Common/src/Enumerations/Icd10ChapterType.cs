/*
 * Lists the ICD-10 chapters as Enumeration instances. Each display name gives the chapter's code
 * range joined by an underscore, such as "A00_B99". Values go from 0 to 21 in declaration order,
 * and Unknown carries a null value. Field names use "To" in place of the underscore, so H00ToH59
 * has the display name "H00_H59".
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class Icd10ChapterType : Enumeration
    {
        private Icd10ChapterType(int? value, String displayName) : base(value, displayName)
        {
        }

        public Icd10ChapterType()
        {
        }

        /// <summary>
        /// The null value keeps an unknown chapter apart from A00ToB99, which holds 0.
        /// </summary>
        public static Icd10ChapterType Unknown = new Icd10ChapterType(null, "Unknown");
        public static Icd10ChapterType A00ToB99 = new Icd10ChapterType(0, "A00_B99");
        public static Icd10ChapterType C00ToD48 = new Icd10ChapterType(1, "C00_D48");
        public static Icd10ChapterType D50ToD89 = new Icd10ChapterType(2, "D50_D89");
        public static Icd10ChapterType E00ToE90 = new Icd10ChapterType(3, "E00_E90");
        public static Icd10ChapterType F00ToF99 = new Icd10ChapterType(4, "F00_F99");
        public static Icd10ChapterType G00ToG99 = new Icd10ChapterType(5, "G00_G99");
        public static Icd10ChapterType H00ToH59 = new Icd10ChapterType(6, "H00_H59");
        public static Icd10ChapterType H60ToH95 = new Icd10ChapterType(7, "H60_H95");
        public static Icd10ChapterType I00ToI99 = new Icd10ChapterType(8, "I00_I99");
        public static Icd10ChapterType J00ToJ99 = new Icd10ChapterType(9, "J00_J99");
        public static Icd10ChapterType K00ToK93 = new Icd10ChapterType(10, "K00_K93");
        public static Icd10ChapterType L00ToL99 = new Icd10ChapterType(11, "L00_L99");
        public static Icd10ChapterType M00ToM99 = new Icd10ChapterType(12, "M00_M99");
        public static Icd10ChapterType N00ToN99 = new Icd10ChapterType(13, "N00_N99");
        public static Icd10ChapterType O00ToO99 = new Icd10ChapterType(14, "O00_O99");
        public static Icd10ChapterType P00ToP96 = new Icd10ChapterType(15, "P00_P96");
        public static Icd10ChapterType Q00ToQ99 = new Icd10ChapterType(16, "Q00_Q99");
        public static Icd10ChapterType R00ToR99 = new Icd10ChapterType(17, "R00_R99");
        public static Icd10ChapterType S00ToT98 = new Icd10ChapterType(18, "S00_T98");
        public static Icd10ChapterType V01ToY98 = new Icd10ChapterType(19, "V01_Y98");
        public static Icd10ChapterType Z00ToZ99 = new Icd10ChapterType(20, "Z00_Z99");
        /// <summary>
        /// U00_U99 is declared last and takes 21, so it comes after Z00_Z99 (20) even though U
        /// precedes Z in the alphabet. Value order here is not letter order.
        /// </summary>
        public static Icd10ChapterType U00ToU99 = new Icd10ChapterType(21, "U00_U99");
    }
}
