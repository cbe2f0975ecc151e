/*
 * Lists chapters as "TI_" plus a letter, numbered 0 to 19, with Unknown having a null value.
 */
using System;

namespace Belvinix.Common.Enumerations
{
	public class TiChapterType : Enumeration
	{
		public static TiChapterType Unknown = new TiChapterType(null, "Unknown");
		public static TiChapterType A = new TiChapterType(0, "TI_A");
		public static TiChapterType B = new TiChapterType(1, "TI_B");
		public static TiChapterType C = new TiChapterType(2, "TI_C");
		public static TiChapterType D = new TiChapterType(3, "TI_D");
		public static TiChapterType E = new TiChapterType(4, "TI_E");
		public static TiChapterType F = new TiChapterType(5, "TI_F");
		public static TiChapterType G = new TiChapterType(6, "TI_G");
		public static TiChapterType H = new TiChapterType(7, "TI_H");
		public static TiChapterType I = new TiChapterType(8, "TI_I");
		/// <summary>
		/// The letters skip J, so K takes 9 directly after I's 8. From K onward, a value is no
		/// longer the letter's alphabet position minus one.
		/// </summary>
		public static TiChapterType K = new TiChapterType(9, "TI_K");
		public static TiChapterType L = new TiChapterType(10, "TI_L");
		public static TiChapterType M = new TiChapterType(11, "TI_M");
		public static TiChapterType N = new TiChapterType(12, "TI_N");
		public static TiChapterType O = new TiChapterType(13, "TI_O");
		public static TiChapterType P = new TiChapterType(14, "TI_P");
		public static TiChapterType Q = new TiChapterType(15, "TI_Q");
		public static TiChapterType R = new TiChapterType(16, "TI_R");
		public static TiChapterType S = new TiChapterType(17, "TI_S");
		public static TiChapterType T = new TiChapterType(18, "TI_T");
		public static TiChapterType U = new TiChapterType(19, "TI_U");

		/// <summary>
		/// The public constructor makes an instance that is not one of the keyed members; only the
		/// private constructor assigns the values and names above.
		/// </summary>
		public TiChapterType() { }

		private TiChapterType(Int32? value, string displayName) : base(value, displayName)
		{

		}
	}
}
