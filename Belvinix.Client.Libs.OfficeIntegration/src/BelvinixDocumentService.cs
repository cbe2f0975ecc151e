/*
 * Moves patient documents, templates and invoice PDFs between the file transfer service and
 * per-user temporary files, and opens those files in an office suite through handlers resolved
 * from the container. Opening and invoice viewing only launch the file. Editing records the
 * handler in a map against the record id and subscribes to its change and close events. Each
 * change event uploads the temporary file back under that id, as a document or a template
 * depending on which handler method was subscribed. The close event drops the mapping and disposes
 * the handler. Most public methods log failures and rethrow them, while the event handlers swallow
 * them after the save method has logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Common.Enums;
using Common.Extensions;
using Belvinix.Common.Config;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Ninject;

namespace Belvinix.Client.Libs.OfficeIntegration
{
    public class BelvinixDocumentService : IDocumentService
    {
        /// <summary>
        /// Links the handler of each edit session to the patient file id or template id it edits.
        /// EditDocument and EditTemplate fill it, the file-changed handlers read it and
        /// OnSuiteClosed clears it; sessions are kept apart only if each gets its own handler
        /// instance.
        /// </summary>
        private readonly Dictionary<IOfficeSuiteHandler, int> _officeHandlerMap;
        private readonly IFileTransferService _fileTransferService;
        private readonly ILoggingService _loggingService;
        private readonly ISettingsRepository _settingsRepository;
        /// <summary>
        /// Relative folder under the roaming application data directory where every downloaded file
        /// is written.
        /// </summary>
        private const string SubPath = @"Belvinix\TemporaryFiles";

        [Inject]
        public BelvinixDocumentService(
            IFileTransferService fileTransferService,
            ILoggingService loggingService,
            ISettingsRepository settingsRepository)
        {
            _fileTransferService = fileTransferService;
            _loggingService = loggingService;
            _settingsRepository = settingsRepository;
            _officeHandlerMap = new Dictionary<IOfficeSuiteHandler, int>();
        }

        /// <summary>
        /// Builds a new patient file record stamped with the current local time and the local
        /// file's name, reads the whole file into memory and uploads both as a new document; the
        /// local file is left in place.
        /// </summary>
        public async Task CreateDocument(
            string comment, 
            int categoryId, 
            int patientId,
            FileInfo fi)
        {
            try
            {
                var patientFile = new PatientFile
                {
                    FileName = fi.Name,
                    PatientId = patientId,
                    CategoryId = categoryId,
                    Date = DateTime.Now,
                    Comment = comment
                };
                var data = File.ReadAllBytes(fi.FullName);
                await _fileTransferService.UploadNewDocument(patientFile, data);
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Downloads the stored bytes into a fresh temporary file and launches it without keeping
        /// the handler, so edits made there are not uploaded back.
        /// </summary>
        public async Task OpenDocument(IPatientFile patientFile)
        {
            try
            {
                var data = await _fileTransferService.DownloadDocument(patientFile.Id);
                var fi = GetTemporaryFileInfo(patientFile.FileName);
                // Creates the temporary folder on first use; if the path has no parent directory,
                // the null-conditional makes the test false and nothing is created.
                if (fi.Directory?.Exists == false)
                {
                    fi.Directory.Create();
                }
                File.WriteAllBytes(fi.FullName, data);
                BelvinixInject.Get<IOfficeSuiteHandler>().OpenFileFaF(fi);
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Starts a tracked edit session: the handler is mapped to the patient file id before its
        /// events are hooked and the file is opened, so a change raised by the handler already
        /// finds its id.
        /// </summary>
        public async Task EditDocument(IPatientFile patientFile)
        {
            try
            {
                var data = await _fileTransferService.DownloadDocument(patientFile.Id);
                var fi = GetTemporaryFileInfo(patientFile.FileName);
                if (fi.Directory?.Exists == false)
                {
                    fi.Directory.Create();
                }
                File.WriteAllBytes(fi.FullName, data);
                var handler = BelvinixInject.Get<IOfficeSuiteHandler>();
                _officeHandlerMap[handler] = patientFile.Id;
                handler.FileChanged += OnFileChangedForDocument;
                handler.SuiteClosed += OnSuiteClosed;
                handler.OpenFile(fi);
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }
        /// <summary>
        /// Runs the same session as the other overload, after fetching the patient file record for
        /// the id from the settings repository.
        /// </summary>
        public async Task EditDocument(int id)
        {
            try
            {
                var patientFile = await _settingsRepository.Get<IPatientFile>(id);
                var data = await _fileTransferService.DownloadDocument(patientFile.Id);
                var fi = GetTemporaryFileInfo(patientFile.FileName);
                if (fi.Directory?.Exists == false)
                {
                    fi.Directory.Create();
                }
                File.WriteAllBytes(fi.FullName, data);
                var handler = BelvinixInject.Get<IOfficeSuiteHandler>();
                _officeHandlerMap[handler] = patientFile.Id;
                handler.FileChanged += OnFileChangedForDocument;
                handler.SuiteClosed += OnSuiteClosed;
                handler.OpenFile(fi);
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Uploads the current content of the edited file over the existing document with that id;
        /// OnFileChangedForDocument calls it on every change notification.
        /// </summary>
        public async Task SaveDocument(int id, FileInfo fi)
        {
            try
            {
                var data = File.ReadAllBytes(fi.FullName);
                await _fileTransferService.UploadDocument(id, data);
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Opens a template for viewing; the requested name uses the template id and the
        /// server-configured document format, e.g. id 7 with format docx asks for 7.docx, which
        /// GetTemporaryFileInfo turns into a Guid name ending in .docx.
        /// </summary>
        public async Task OpenTemplate(int id)
        {
            try
            {
                var config = await _settingsRepository.GetServerConfig();
                var data = await _fileTransferService.DownloadTemplate(id);
                var fi = GetTemporaryFileInfo($"{id}.{config.DocumentConfig.DocumentFormat}");
                if (fi.Directory?.Exists == false)
                {
                    fi.Directory.Create();
                }
                File.WriteAllBytes(fi.FullName, data);
                BelvinixInject.Get<IOfficeSuiteHandler>().OpenFileFaF(fi);
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Tracked template session; unlike EditDocument, the file is opened before the change and
        /// close events are hooked.
        /// </summary>
        public async Task EditTemplate(int id)
        {
            try
            {
                var config = await _settingsRepository.GetServerConfig();
                var data = await _fileTransferService.DownloadTemplate(id);
                var fi = GetTemporaryFileInfo($"{id}.{config.DocumentConfig.DocumentFormat}");
                if (fi.Directory?.Exists == false)
                {
                    fi.Directory.Create();
                }
                File.WriteAllBytes(fi.FullName, data);
                var handler = BelvinixInject.Get<IOfficeSuiteHandler>();
                _officeHandlerMap[handler] = id;
                handler.OpenFile(fi);
                handler.FileChanged += OnFileChangedForTemplate;
                handler.SuiteClosed += OnSuiteClosed;
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }

        public async Task SaveTemplate(int id, FileInfo fi)
        {
            try
            {
                var data = File.ReadAllBytes(fi.FullName);
                await _fileTransferService.UploadTemplate(id, data);
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Writes each PDF returned for the invoice to its own temporary file and opens it, so
        /// three PDFs give three files with distinct Guids and three launched viewers. Failures
        /// here are neither caught nor logged.
        /// </summary>
        public async Task ShowInvoice(int id)
        {
            var data = await _fileTransferService.DownloadPdf(id);
            foreach (var d in data)
            {
                var fi = GetTemporaryFileInfo($"invoice {id}_.pdf", true);
                if (fi.Directory?.Exists == false)
                {
                    fi.Directory.Create();
                }
                File.WriteAllBytes(fi.FullName, d);
                BelvinixInject.Get<IOfficeSuiteHandler>().OpenFileFaF(fi);
            }
        }

        /// <summary>
        /// Returns a path in the temporary folder at which no file exists yet, without creating the
        /// file. Only the requested extension survives, lowercased, e.g. Report.DOCX gives a Guid
        /// name ending in .docx; invoice names also keep the original name without its extension in
        /// front of the Guid. A new Guid is drawn until the path is free.
        /// </summary>
        private FileInfo GetTemporaryFileInfo(string fileName, bool isInvoice = false)
        {
            var fi = new FileInfo(fileName);
            var ext = fi.Extension.ToLower();
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), SubPath);
            FileInfo tempfi;
            do
            {
                if (isInvoice)
                {
                    tempfi = new FileInfo(Path.Combine(folder, "{0}{1}{2}".F(Path.GetFileNameWithoutExtension(fileName), Guid.NewGuid(), ext)));
                }
                else
                {
                    tempfi = new FileInfo(Path.Combine(folder, "{0}{1}".F(Guid.NewGuid(), ext)));
                }
            }
            while (tempfi.Exists);
            return tempfi;
        }

        /// <summary>
        /// Ignores senders that are not handlers or have no mapped id, such as a handler whose
        /// session has already closed.
        /// </summary>
        private async void OnFileChangedForDocument(object sender, OfficeSuiteHandlerChangedEventArgs e)
        {
            if (!(sender is IOfficeSuiteHandler handler) || !_officeHandlerMap.TryGetValue(handler, out var id))
            {
                return;
            }
            try
            {
                await SaveDocument(id, e.FileInfo);
            }
            catch (Exception)
            {
                // SaveDocument has logged it; rethrown from an async void handler it would end the process.
            }
        }

        private async void OnFileChangedForTemplate(object sender, OfficeSuiteHandlerChangedEventArgs e)
        {
            if (!(sender is IOfficeSuiteHandler handler) || !_officeHandlerMap.TryGetValue(handler, out var id))
            {
                return;
            }
            try
            {
                await SaveTemplate(id, e.FileInfo);
            }
            catch (Exception)
            {
                // SaveTemplate has logged it; rethrown from an async void handler it would end the process.
            }
        }

        /// <summary>
        /// Ends an edit session by removing the mapping and disposing the handler, which deletes
        /// its temporary file. The removal is guarded by ContainsKey, but any handler sender is
        /// disposed, mapped or not.
        /// </summary>
        private void OnSuiteClosed(object sender, EventArgs e)
        {
            if (!(sender is IOfficeSuiteHandler handler))
            {
                return;
            }
            if (_officeHandlerMap.ContainsKey(handler))
            {
                _officeHandlerMap.Remove(handler);
            }
            handler.Dispose();
        }
    }
}
