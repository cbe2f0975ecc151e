/*
 * Exercises the document service as the kernel builds it from the office integration module, with
 * file transfer and settings mocked and the office suite handler replaced by FakeSuite. Editing a
 * document or template downloads its bytes into a temporary file that the suite opens tracked, and
 * each FileChanged raised by FakeSuite.Save uploads the file's new contents until SuiteClosed,
 * after which the handler is disposed. Viewing a document or invoice writes copies that are opened
 * untracked and never uploaded. FakeSuite.Save raises its event under a RecordingContext, so
 * exceptions that escape the service's async void handlers are collected in Escaped and checked as
 * empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Client.Libs.OfficeIntegration;
using Belvinix.Common.Config;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Tests.Common;
using Common.Enums;
using Moq;
using Xunit;

namespace Belvinix.Tests.Reporting
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another; each test here binds into a kernel
    /// that the static BelvinixInject.Get resolves from.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class DocumentServiceTests
    {
        /// <summary>
        /// Plays the office suite: it keeps what it was asked to open, and the test saves or closes.
        /// </summary>
        private class FakeSuite : IOfficeSuiteHandler
        {
            /// <summary>
            /// Raised only by Save, after the new bytes are on disk, so a handler reading the file
            /// sees them.
            /// </summary>
            public event EventHandler<OfficeSuiteHandlerChangedEventArgs> FileChanged;
            /// <summary>
            /// Raised only by Close; the edit tests send a Save after it to check that the service
            /// no longer listens.
            /// </summary>
            public event EventHandler SuiteClosed;
            /// <summary>
            /// Every file handed to either open method, in call order; Save and Dispose act on the
            /// first one only.
            /// </summary>
            public List<FileInfo> Opened { get; } = new List<FileInfo>();
            /// <summary>
            /// Set only by OpenFile, so it tells an edit opening from the fire-and-forget opening
            /// used for viewing.
            /// </summary>
            public bool Tracked { get; private set; }
            public bool Disposed { get; private set; }

            public void OpenFile(FileInfo file) { Opened.Add(file); Tracked = true; }
            public void OpenFileFaF(FileInfo file) => Opened.Add(file);

            /// <summary>
            /// Becomes the current context while FileChanged runs, so an async void handler posts
            /// its unhandled exceptions here rather than rethrowing them.
            /// </summary>
            private readonly RecordingContext _escapes = new RecordingContext();

            /// <summary>What escapes the async void handlers; in the program it would end the process.</summary>
            public List<Exception> Escaped => _escapes.Errors;

            /// <summary>
            /// Writes before raising the event, because the service uploads what it reads back from
            /// the file.
            /// </summary>
            public void Save(byte[] bytes)
            {
                File.WriteAllBytes(Opened[0].FullName, bytes);
                // The previous context is kept and restored in finally, so code after Save does
                // not post to the recording context even when a handler throws synchronously.
                var context = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(_escapes);
                try
                {
                    FileChanged?.Invoke(this, new OfficeSuiteHandlerChangedEventArgs(Opened[0]));
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }

            /// <summary>
            /// The test in which the suite closes expects the handler to be disposed afterwards.
            /// </summary>
            public void Close() => SuiteClosed?.Invoke(this, EventArgs.Empty);
            /// <summary>
            /// Removes the temporary file; a later FileInfo.Delete on it does nothing because the
            /// file is gone.
            /// </summary>
            public void Dispose() { Disposed = true; Opened[0].Delete(); }
        }

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so these mocks and the fake
        /// start fresh every time.
        /// </summary>
        private readonly Mock<IFileTransferService> _transfer = new Mock<IFileTransferService>();
        private readonly Mock<ISettingsRepository> _settings = new Mock<ISettingsRepository>();
        private readonly FakeSuite _suite = new FakeSuite();

        /// <summary>The document service as the program loads it, with the suite played by the fake.</summary>
        private IDocumentService Service(KernelScope scope)
        {
            // The transfer and settings mocks are bound before the module loads.
            scope.Kernel.Bind<IFileTransferService>().ToConstant(_transfer.Object);
            scope.Kernel.Bind<ISettingsRepository>().ToConstant(_settings.Object);
            scope.Kernel.Load(new OfficeIntegrationModule());
            // Rebind replaces the module's own suite handler binding; a second Bind would leave
            // two bindings for the interface.
            scope.Kernel.Rebind<IOfficeSuiteHandler>().ToConstant(_suite);
            return BelvinixInject.Get<IDocumentService>();
        }

        [Fact]
        public async Task AnEditedDocumentIsUploadedOnEachChangeUntilTheSuiteCloses()
        {
            using (var scope = new KernelScope())
            {
                var service = Service(scope);
                // The stored file name supplies the extension of the temporary file, here ".docx".
                _settings.Setup(s => s.Get<IPatientFile>(7)).ReturnsAsync(new PatientFile { Id = 7, FileName = "letter.docx" });
                _transfer.Setup(t => t.DownloadDocument(7)).ReturnsAsync(new byte[] { 1, 2 });

                // After the await, the file holds the downloaded bytes {1, 2} and has been opened
                // through the tracked OpenFile.
                await service.EditDocument(7);
                var file = _suite.Opened.Single();
                Assert.True(_suite.Tracked);
                Assert.Equal(".docx", file.Extension);
                Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(file.FullName));

                // Writes {3} and raises FileChanged, which uploads {3} for document 7.
                _suite.Save(new byte[] { 3 });
                _suite.Close();
                // A late change after the suite closed uploads nothing and throws nothing.
                _suite.Save(new byte[] { 4 });
                // Deletes the temporary file in case Dispose did not; otherwise the call does
                // nothing.
                file.Delete();

                _transfer.Verify(t => t.UploadDocument(7, new byte[] { 3 }), Times.Once);
                _transfer.Verify(t => t.UploadDocument(It.IsAny<int>(), new byte[] { 4 }), Times.Never);
                Assert.True(_suite.Disposed);
                Assert.Empty(_suite.Escaped);
            }
        }

        [Fact]
        public async Task AnEditedTemplateTakesTheServersFormatAndAFailedUploadIsOnlyLogged()
        {
            using (var scope = new KernelScope())
            {
                var service = Service(scope);
                // The server's format is given without a dot and becomes the extension ".odt".
                _settings.Setup(s => s.GetServerConfig()).ReturnsAsync(new BelvinixServerConfig { DocumentConfig = new DocumentConfig { DocumentFormat = "odt" } });
                _transfer.Setup(t => t.DownloadTemplate(3)).ReturnsAsync(new byte[] { 5 });
                var failure = new IOException("locked");
                // The first template upload completes and the second throws, so the second Save
                // exercises the failure path.
                _transfer.SetupSequence(t => t.UploadTemplate(3, It.IsAny<byte[]>())).Returns(Task.CompletedTask).ThrowsAsync(failure);

                // Opens template 3 for editing; the saves below upload {6} and then {7}, and the
                // {7} upload fails.
                await service.EditTemplate(3);
                _suite.Save(new byte[] { 6 });
                _suite.Save(new byte[] { 7 });
                _suite.Close();

                Assert.Equal(".odt", _suite.Opened.Single().Extension);
                // The upload of {7} was attempted but threw, so only the {6} upload is checked.
                _transfer.Verify(t => t.UploadTemplate(3, new byte[] { 6 }), Times.Once);
                // The IOException reaches the log at error level and does not escape the handler.
                scope.Logging.Verify(l => l.Log(failure, LogLevel.Error), Times.Once);
                Assert.Empty(_suite.Escaped);
            }
        }

        [Fact]
        public async Task ANewFileIsStoredForThePatientWithItsBytes()
        {
            using (var scope = new KernelScope())
            {
                var service = Service(scope);
                // GetTempFileName creates an empty file, which the next line fills with {8, 9}.
                var source = new FileInfo(Path.GetTempFileName());
                File.WriteAllBytes(source.FullName, new byte[] { 8, 9 });

                // The verification below shows how the arguments map: "scan" is the comment, 2 the
                // category and 9 the patient.
                await service.CreateDocument("scan", 2, 9, source);
                source.Delete();

                // The new file record takes its name from the source file, and the file's bytes
                // are uploaded alongside it.
                _transfer.Verify(t => t.UploadNewDocument(
                    It.Is<IPatientFile>(f => f.FileName == source.Name && f.PatientId == 9 && f.CategoryId == 2 && f.Comment == "scan"),
                    new byte[] { 8, 9 }));
            }
        }

        [Fact]
        public async Task AViewedDocumentAndEachInvoicePdfOpenAsCopiesThatAreNotWrittenBack()
        {
            using (var scope = new KernelScope())
            {
                var service = Service(scope);
                _transfer.Setup(t => t.DownloadDocument(4)).ReturnsAsync(new byte[] { 1 });
                // One invoice yields two PDFs, and each is opened as its own file.
                _transfer.Setup(t => t.DownloadPdf(5)).ReturnsAsync(new List<byte[]> { new byte[] { 2 }, new byte[] { 3 } });

                await service.OpenDocument(new PatientFile { Id = 4, FileName = "scan.pdf" });
                await service.ShowInvoice(5);

                // The first byte of each opened file, in order: 1 from the document, then 2 and 3
                // from the two PDFs.
                var contents = _suite.Opened.Select(f => File.ReadAllBytes(f.FullName)[0]).ToList();
                _suite.Opened.ForEach(f => f.Delete());
                // Nothing went through OpenFile, so none of these copies is watched for changes.
                Assert.False(_suite.Tracked);
                Assert.Equal(new byte[] { 1, 2, 3 }, contents);
                // Skip(1) leaves out the viewed document; both PDF copies are named after the
                // invoice id.
                Assert.All(_suite.Opened.Skip(1), f => Assert.StartsWith("invoice 5_", f.Name));
            }
        }
    }
}
