/*
 * Lists treatment reasons with values 0 to 4 and Unknown as null. Keyed members come only from the
 * private constructor.
 */
using System;

namespace Belvinix.Common.Enumerations
{
	public class TreatmentReasonType : Enumeration
	{
		public static TreatmentReasonType Unknown = new TreatmentReasonType(null, "Unknown");
		public static TreatmentReasonType Disease = new TreatmentReasonType(0, "Disease");
		public static TreatmentReasonType Accident = new TreatmentReasonType(1, "Accident");
		public static TreatmentReasonType Maternity = new TreatmentReasonType(2, "Maternity");
		public static TreatmentReasonType Prevention = new TreatmentReasonType(3, "Prevention");
		public static TreatmentReasonType Birthdefect = new TreatmentReasonType(4, "Birthdefect");

		/// <summary>
		/// Leaves value and name to the base parameterless constructor, so the resulting instance
		/// matches none of the static members by construction.
		/// </summary>
		public TreatmentReasonType() { }

		private TreatmentReasonType(Int32? value, string displayName) : base(value, displayName)
		{

		}
	}
}
