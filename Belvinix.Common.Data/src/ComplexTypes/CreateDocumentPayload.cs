/*
 * Request data naming a template, a patient, a language and a file name, plus arrays of types, ids
 * and keys; Types entries may be null.
 */
using Belvinix.Common.Data.Entities;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class CreateDocumentPayload
    {
        public int TemplateId { get; set; }
        public int PatientId { get; set; }
        public int?[] Types { get; set; }
        public int[] Ids { get; set; }
        public string Language { get; set; }
        public string FileName { get; set; }
        public string[] Keys { get; set; }
    }
}
