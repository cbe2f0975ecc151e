/*
 * Tests ReportingRepository and FileTransferService against an in-memory database and real files
 * under a temporary folder of the test's own. Each test calls Repository first. Repository seeds
 * rows, stores a server configuration rooted at that folder with the chosen document format, and
 * keeps the stored copy in _config, from which template, document and invoice paths are computed.
 * Templates and filled documents are built and read back by the Docx and Odt helpers. These
 * helpers model one paragraph per string array and one run or span per string, which lets a test
 * split a placeholder over runs. Dispose deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Belvinix.Common.Config;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.DataAccess;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    /// <summary>
    /// On a server configuration whose folders are in a temporary folder of their own.
    /// </summary>
    public class ReportingRepositoryTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance; xUnit makes one instance per test, so no two tests share
        /// template or document files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// The one store behind every repository and service a test builds; tests seed it and
        /// inspect it through Rows.
        /// </summary>
        private readonly InMemoryContextFactory _database = new InMemoryContextFactory();
        /// <summary>
        /// Set by Repository, so path helpers such as TemplatePath may be given it only after that
        /// call.
        /// </summary>
        private BelvinixServerConfig _config;

        /// <summary>
        /// The subfolder names are given relative, with BaseDirectory set to this test's folder;
        /// format becomes DocumentConfig.DocumentFormat, which sets the kind of empty document
        /// CreateTemplate writes (odt in the copy test).
        /// </summary>
        private async Task<ReportingRepository> Repository(string format, params object[] rows)
        {
            _database.Rows.AddRange(rows);
            await new SettingsRepository(_database).SaveServerConfig(new BelvinixServerConfig
            {
                BaseDirectory = _folder, PatientFilesDirectory = "Files", TemplatesDirectory = "Templates", TemporaryFilesDirectory = "Temp",
                DocumentConfig = new DocumentConfig { DocumentFormat = format }
            });
            // Read back from the store instead of reusing the object just saved, so _config holds
            // what a SettingsRepository over this database returns.
            _config = await new SettingsRepository(_database).GetServerConfig();
            return new ReportingRepository(_database, new FileTransferService(_database), new SettingsRepository(_database));
        }

        public void Dispose()
        {
            // Only tests that write files create the folder, and Directory.Delete throws on a
            // missing one; true removes its contents as well.
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task TemplatesWithCategoryAndVariablesCategoriesContactsAndAPatientsInsurancesForTheScreens()
        {
            var category = new DocumentTemplateCategory { Id = 1, Name = "Briefe" };
            var template = new DocumentTemplate { Id = 2, Title = "Zuweisung", Category = category, CategoryId = 1 };
            template.AddDataSource(new DocumentDataSource { Id = 3, Name = "Hausarzt", Type = DocumentDataType.Contact.Value, TemplateId = 2 });
            var contact = new ContactBuilder().With(c => c.Id = 4).Get();
            var other = new ContactBuilder().With(c => c.Id = 5).With(c => c.LastName = "Arzt").Get();
            var insurance = new PatientInsuranceBuilder().WithInsurance().With(i => i.Id = 6).With(i => i.PatientId = 7).Get();
            // Insurance 8 is not set to patient 7, and the Single in the patient query shows it is
            // left out for that patient.
            var repository = await Repository("docx", category, template, contact, other, insurance, new PatientInsuranceBuilder().With(i => i.Id = 8).Get());

            Assert.Equal("Briefe", (await repository.GetTemplatesForList()).Single().Category.Name);
            Assert.Equal("Hausarzt", (await repository.GetTemplateForEdit(2)).DataSources.Single().Name);
            Assert.Equal(new[] { category }, await repository.GetTemplateCategoriesForList());
            // Contact 5, last name Arzt, comes before contact 4, so the list is not in id order.
            Assert.Equal(new[] { other, contact }, await repository.GetAllContacts());
            Assert.NotNull((await repository.GetPatientInsurancesForPatient(7)).Single().Insurance);
            // DeleteContact takes the row out of the store with no separate Save call.
            await repository.DeleteContact(other);
            Assert.DoesNotContain(other, _database.Rows);
        }

        [Fact]
        public async Task ATemplateIsCreatedWithAnEmptyDocumentCopiedWithItAndRemovedWithIt()
        {
            var repository = await Repository("odt");

            var id = await repository.CreateTemplate("Befund", 1);
            var created = await repository.GetTemplateForEdit(id);
            created.AddDataSource(new DocumentDataSource { Name = "Patient", Type = DocumentDataType.Patient.Value });
            // The loaded template is added back deep, so its new data source is saved before the
            // copy is made.
            repository.AddDeep(created);
            await repository.Save();
            var copyId = await repository.CopyTemplate(id, "de-CH");
            var copy = (DocumentTemplate)await repository.GetTemplateForEdit(copyId);

            // FormatOf judges the format by the file's bytes, so this checks the created file is
            // an odt in content, not just by name.
            Assert.Equal("odt", DocumentFiller.FormatOf(File.ReadAllBytes(FileTransferService.TemplatePath(_config, id))));
            Assert.Equal(("Befund (Copy)", 1, "Patient"), (copy.Title, copy.CategoryId, copy.DataSources.Single().Name));
            Assert.Equal(File.ReadAllBytes(FileTransferService.TemplatePath(_config, id)), File.ReadAllBytes(FileTransferService.TemplatePath(_config, copyId)));
            await repository.RemoveTemplate(copy);
            Assert.False(File.Exists(FileTransferService.TemplatePath(_config, copyId)));
            // Titles come first, then data source names: only the original and its one data source
            // are left, so removing the copy took its data source row as well as its file.
            Assert.Equal(new[] { "Befund", "Patient" }, _database.Rows.OfType<DocumentTemplate>().Select(t => t.Title)
                .Concat(_database.Rows.OfType<DocumentDataSource>().Select(s => s.Name)));
        }

        /// <summary>
        /// A letter with a placeholder split over two runs, a date, a multi-line value, an empty
        /// choice and an unknown variable.
        /// </summary>
        [Theory]
        [InlineData("docx")]
        [InlineData("odt")]
        public async Task CreateDocumentFillsTheTemplateWithTheChosenRecordsAndStoresItAsTheirPatientsFile(string format)
        {
            var patient = new PatientBuilder().Get();
            var template = new DocumentTemplate { Id = 2, Title = "Brief/Zuweisung", CategoryId = 1 };
            template.AddDataSource(new DocumentDataSource { Id = 3, Name = "Patient", Type = DocumentDataType.Patient.Value });
            template.AddDataSource(new DocumentDataSource { Id = 4, Name = "Hausarzt", Type = DocumentDataType.Contact.Value });
            template.AddDataSource(new DocumentDataSource { Id = 5, Name = "Arzt", Type = DocumentDataType.StaffMember.Value });
            var repository = await Repository(format, patient, template, new ContactBuilder().With(c => c.Id = 6).Get(),
                new FileCategory { Id = 8, CategoryName = "Berichte" }, new FileCategory { Id = 9 });
            // "{Haus" and "arzt.LastName}" only form a placeholder once the runs are joined; names
            // the filler does not know come out unchanged, as the last expected line shows.
            var paragraphs = new[]
            {
                new[] { "{Patient.FirstName1} {Patient.Address.City}, {Patient.BirthDate}" }, new[] { "Dr. {Haus", "arzt.LastName}" },
                new[] { "{Patient.MailAddress}" }, new[] { "[{Arzt.Token}] {Unbekannt.Name} {Patient.Unbekannt}" }
            };
            // Stores the hand-built file as template 2's document, in the format under test.
            await new FileTransferService(_database).UploadTemplate(2, format == "docx" ? Docx(paragraphs) : Odt(paragraphs));

            // The last array follows the three data sources in the order added: patient 1, contact
            // 6 and 0 for the staff member, which leaves the Arzt placeholder empty.
            var id = await repository.CreateDocument(2, 1, new int?[] { 0, 1, 5 }, new[] { 1, 6, 0 }, "de");

            var file = _database.Rows.OfType<PatientFile>().Single();
            // The slash in the title becomes an underscore in the file name, and the extension
            // follows the template's format.
            Assert.Equal((id, 1, 8, "Brief_Zuweisung." + format, true), (file.Id, file.PatientId, file.CategoryId, file.FileName, file.IsEditable));
            var document = await new FileTransferService(_database).DownloadDocument(id);
            // Under "de" the birth date comes out as day.month.year, and the mail address spans
            // four lines.
            Assert.Equal(new[]
            {
                "Fritz Herisau, 23.03.1950", "Dr. der Wilde", "Herr\nFritz Müsterli\nMusterstrasse 100a\n9100 Herisau",
                "[] {Unbekannt.Name} {Patient.Unbekannt}"
            }, format == "docx" ? DocxTexts(document) : OdtTexts(document));
        }

        [Fact]
        public async Task AnInvoicesPdfsAreReadFromItsFolderByName()
        {
            // Awaited only for the configuration it stores; the invoice folder is derived from
            // _config and invoice id 3.
            await Repository("docx");
            var folder = AccountingRepository.InvoiceFolder(_config, 3);
            Directory.CreateDirectory(folder);
            // b.pdf is written before a.pdf, so the expected order a then b shows the files are
            // read by name, not by write order.
            File.WriteAllBytes(Path.Combine(folder, "b.pdf"), new byte[] { 2 });
            File.WriteAllBytes(Path.Combine(folder, "a.pdf"), new byte[] { 1 });

            Assert.Equal(new[] { new byte[] { 1 }, new byte[] { 2 } }, await new FileTransferService(_database).DownloadPdf(3));
            // Invoice 4 has no folder, which gives an empty result instead of an exception.
            Assert.Empty(await new FileTransferService(_database).DownloadPdf(4));
        }

        internal static byte[] Docx(IEnumerable<string[]> paragraphs)
        {
            using (var stream = new MemoryStream())
            {
                // The document is disposed at the end of this statement, before ToArray, so the
                // package is written out to the stream first.
                using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                    document.AddMainDocumentPart().Document = new Document(new Body(paragraphs.Select(runs => new Paragraph(runs.Select(r => new Run(new Text(r)))))));
                return stream.ToArray();
            }
        }

        internal static IEnumerable<string> DocxTexts(byte[] docx)
        {
            // Text elements add their text and Break elements a newline, per body paragraph;
            // ToList runs inside the using, so the lazy query finishes before the document closes.
            using (var document = WordprocessingDocument.Open(new MemoryStream(docx), false))
                return document.MainDocumentPart.Document.Body.Elements<Paragraph>()
                    .Select(p => string.Concat(p.Descendants().Select(e => e is Text t ? t.Text : e is Break ? "\n" : ""))).ToList();
        }

        private static readonly XNamespace OdtText = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

        private static byte[] Odt(IEnumerable<string[]> paragraphs)
        {
            // Only content.xml is written, under an unqualified root, which is all OdtTexts reads
            // back.
            var content = new XElement("content", paragraphs.Select(runs => new XElement(OdtText + "p", runs.Select(r => new XElement(OdtText + "span", r)))));
            using (var stream = new MemoryStream())
            {
                // leaveOpen keeps the stream usable after the archive is disposed, and that
                // disposal, before ToArray, writes the archive's directory; DisableFormatting
                // keeps indentation between spans out, which OdtTexts would read as paragraph
                // text.
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                using (var entry = zip.CreateEntry("content.xml").Open())
                    content.Save(entry, SaveOptions.DisableFormatting);
                return stream.ToArray();
            }
        }

        private static IEnumerable<string> OdtTexts(byte[] odt)
        {
            // Each text:p yields its text nodes joined, with a newline for each text:line-break;
            // ToList runs before the entry and the archive are closed.
            using (var zip = new ZipArchive(new MemoryStream(odt)))
            using (var entry = zip.GetEntry("content.xml").Open())
                return XDocument.Load(entry).Descendants(OdtText + "p")
                    .Select(p => string.Concat(p.DescendantNodes().Select(n => n is XText t ? t.Value : n is XElement e && e.Name == OdtText + "line-break" ? "\n" : ""))).ToList();
        }
    }
}
