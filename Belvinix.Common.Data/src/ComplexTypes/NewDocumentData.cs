/*
 * Pairs a PatientFile with the document's content as a Base64 string.
 */
using Belvinix.Common.Data.Entities;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class NewDocumentData
    {
        public PatientFile PatientFile { get; set; }
        public string DataBase64 { get; set; }
        
    }
}
