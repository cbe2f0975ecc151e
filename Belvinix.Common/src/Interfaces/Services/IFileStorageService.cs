/*
 * Declares synchronous byte-level storage for patient documents and templates, keyed by their
 * entity objects; PDFs are read per patient and name as a list of byte arrays.
 */
using System.Collections.Generic;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Services
{
    public interface IFileStorageService
    {
        string CreateDocument(IPatientFile file, byte[] bytes);
        void WriteDocument(IPatientFile file, byte[] bytes);
        byte[] ReadDocument(IPatientFile file);
        void WriteTemplate(IDocumentTemplate file, byte[] bytes);
        byte[] ReadTemplate(IDocumentTemplate file);
        List<byte[]> ReadPdf(int patientId, string pdfName);
    }
}
