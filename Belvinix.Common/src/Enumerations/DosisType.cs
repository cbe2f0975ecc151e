/*
 * Holds the DosisType instances; the fields named Docx and Odt carry the display names Predefined
 * and MNEN, at values 0 and 1.
 */
namespace Belvinix.Common.Enumerations
{
    public class DosisType: Enumeration
    {
        public static DosisType Undefined = new DosisType(null, "Undefined");
        public static DosisType Docx = new DosisType(0, "Predefined");
        public static DosisType Odt = new DosisType(1, "MNEN");

        public DosisType()
        {
        }

        private DosisType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
