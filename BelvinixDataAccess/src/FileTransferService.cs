using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Config;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// The files in the folders of the server configuration: a patient document as
    /// FullPatientFilesPath\{id}{extension of its file name}, a template as
    /// FullTemplatesPath\{id}.{document format}, the PDFs of an invoice in its folder
    /// (AccountingRepository.InvoiceFolder, where printing the invoice puts them).
    /// </summary>
    public class FileTransferService : IFileTransferService
    {
        private readonly BelvinixContextFactory _contextFactory;

        public FileTransferService(BelvinixContextFactory contextFactory)
        {
            _contextFactory = contextFactory;
        }

        public async Task<byte[]> DownloadDocument(int id)
        {
            var settings = new SettingsRepository(_contextFactory);
            var path = DocumentPath(await settings.GetServerConfig(), await settings.Get<IPatientFile>(id));
            return await Task.Run(() => File.ReadAllBytes(path));
        }

        public async Task<byte[]> DownloadTemplate(int id)
        {
            var path = TemplatePath(await new SettingsRepository(_contextFactory).GetServerConfig(), id);
            return await Task.Run(() => File.ReadAllBytes(path));
        }

        /// <summary>
        /// The invoice's PDFs by file name; none before it is printed.
        /// </summary>
        public async Task<List<byte[]>> DownloadPdf(int invoiceId)
        {
            var folder = AccountingRepository.InvoiceFolder(await new SettingsRepository(_contextFactory).GetServerConfig(), invoiceId);
            return await Task.Run(() => Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.pdf").OrderBy(f => f).Select(File.ReadAllBytes).ToList()
                : new List<byte[]>());
        }

        public async Task UploadDocument(int id, byte[] bytes)
        {
            var settings = new SettingsRepository(_contextFactory);
            await Write(DocumentPath(await settings.GetServerConfig(), await settings.Get<IPatientFile>(id)), bytes);
        }

        /// <summary>
        /// The file is stored first, which gives it its id.
        /// </summary>
        public async Task UploadNewDocument(IPatientFile patientFile, byte[] bytes)
        {
            var settings = new SettingsRepository(_contextFactory);
            settings.Add(patientFile);
            await settings.Save();
            await Write(DocumentPath(await settings.GetServerConfig(), patientFile), bytes);
        }

        public async Task UploadTemplate(int id, byte[] bytes)
        {
            await Write(TemplatePath(await new SettingsRepository(_contextFactory).GetServerConfig(), id), bytes);
        }

        private static Task Write(string path, byte[] bytes)
        {
            return Task.Run(() =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, bytes);
            });
        }

        public static string DocumentPath(BelvinixServerConfig config, IPatientFile file)
        {
            return Path.Combine(config.FullPatientFilesPath, file.Id + Path.GetExtension(file.FileName));
        }

        /// <summary>
        /// A template of the templates folder by its name: a stored template's id, or the file name
        /// of a special document's template.
        /// </summary>
        public static string TemplatePath(BelvinixServerConfig config, object name)
        {
            return Path.Combine(config.FullTemplatesPath, $"{name}.{config.DocumentConfig.DocumentFormat}");
        }
    }
}
