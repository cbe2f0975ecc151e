/*
 * Lists warning levels from OK (0) to Severe (2), with Undefined as null.
 */
using System;

namespace Belvinix.Common.Enumerations
{
	public class WarningType : Enumeration
	{
		public static WarningType Undefined = new WarningType(null, "Undefined");
		public static WarningType Ok = new WarningType(0, "OK");
		public static WarningType Notice = new WarningType(1, "Notice");
		public static WarningType Severe = new WarningType(2, "Severe");

		/// <summary>
		/// Unlike the other types here, the parameterless constructor passes null and "Undefined"
		/// to the base. A new instance therefore carries Undefined's value and name but is a
		/// separate object.
		/// </summary>
		public WarningType() : base(null, "Undefined") { }

		private WarningType(Int32? value, string displayName) : base(value, displayName)
		{

		}
	}
}
