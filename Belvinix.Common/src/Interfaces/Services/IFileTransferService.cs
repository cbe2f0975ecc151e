/*
 * Declares async transfer of document, template and invoice PDF bytes by id; a new document is
 * uploaded with its IPatientFile entity instead of an id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Services
{
    public interface IFileTransferService
    {
        Task<byte[]> DownloadDocument(int id);
        Task<byte[]> DownloadTemplate(int id);
        Task<List<byte[]>> DownloadPdf(int invoiceId);
        Task UploadDocument(int id, byte[] bytes);
        Task UploadNewDocument(IPatientFile patientFile, byte[] bytes);
        Task UploadTemplate(int id, byte[] bytes);
    }
}
