/*
 * Holds the DocumentFormatType instances: Undefined with a null value, then docx at 0 and odt at
 * 1, both with lower-case display names.
 */
namespace Belvinix.Common.Enumerations
{
    public class DocumentFormatType: Enumeration
    {
        public static DocumentFormatType Undefined = new DocumentFormatType(null, "Undefined");
        public static DocumentFormatType Docx = new DocumentFormatType(0, "docx");
        public static DocumentFormatType Odt = new DocumentFormatType(1, "odt");

        public DocumentFormatType()
        {
        }

        private DocumentFormatType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
