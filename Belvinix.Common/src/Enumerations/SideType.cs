/*
 * Lists body sides, with None carrying a null value. The private constructor means only these
 * three members have a value and name.
 */
using System;

namespace Belvinix.Common.Enumerations
{
	public class SideType : Enumeration
	{
		public static SideType None = new SideType(null, "None");
		public static SideType Left = new SideType(0, "Left");
		public static SideType Right = new SideType(1, "Right");

		public SideType() { }

		private SideType(Int32? value, string displayName) : base(value, displayName)
		{

		}
	}
}
