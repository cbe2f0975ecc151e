/*
 * Declares async calls that create, open, edit and save patient documents and templates, by id or
 * by entity, with FileInfo naming the local file; invoices are shown by id.
 */
using System.IO;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Services
{
    public interface IDocumentService
    {
        Task CreateDocument(string comment, int categoryId, int patientId, FileInfo fi);
        Task OpenDocument(IPatientFile patientFile);
        Task EditDocument(IPatientFile patientFile);
        Task EditDocument(int id);
        Task SaveDocument(int id, FileInfo fi);

        Task OpenTemplate(int id);
        Task EditTemplate(int id);
        Task SaveTemplate(int id, FileInfo fi);

        Task ShowInvoice(int id);
    }
}
