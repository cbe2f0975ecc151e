using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Report templates, their categories and the contacts, and the documents made from the
    /// templates (see DocumentFiller for how a template is filled).
    /// </summary>
    public class ReportingRepository : Repository, IReportingRepository
    {
        /// <summary>
        /// For each kind of data source, the records it stands for and what they are read with.
        /// </summary>
        private static readonly Dictionary<int?, Tuple<Type, string[]>> DataTypes = new Dictionary<int?, Tuple<Type, string[]>>
        {
            { DocumentDataType.Patient.Value, Tuple.Create(typeof(Patient), new[] { "Address", "BillingAddress", "Attending", "GeneralPractitioner", "ReferringDoctor", "TargetPressure" }) },
            { DocumentDataType.Contact.Value, Tuple.Create(typeof(Contact), new[] { "Address" }) },
            { DocumentDataType.Consultation.Value, Tuple.Create(typeof(OphtConsultation), new[] { "OD", "OS", "Doctor" }) },
            { DocumentDataType.Appointment.Value, Tuple.Create(typeof(Appointment), new[] { "Staff", "Surgeon" }) },
            { DocumentDataType.Invoice.Value, Tuple.Create(typeof(Invoice), new[] { "Biller" }) },
            { DocumentDataType.StaffMember.Value, Tuple.Create(typeof(Staff), new string[0]) },
            { DocumentDataType.OphtGlasses.Value, Tuple.Create(typeof(OphtGlasses), new[] { "OD", "OS", "Consultation" }) },
            { DocumentDataType.OphtSubjectiveRefraction.Value, Tuple.Create(typeof(OphtSubjectiveRefraction), new[] { "OD", "OS", "Consultation" }) },
            { DocumentDataType.OphtObjectiveRefraction.Value, Tuple.Create(typeof(OphtObjectiveRefraction), new[] { "OD", "OS", "Consultation" }) },
            { DocumentDataType.OphtKeratometry.Value, Tuple.Create(typeof(OphtKeratometry), new[] { "OD", "OS", "Consultation" }) },
            { DocumentDataType.Insurance.Value, Tuple.Create(typeof(PatientInsurance), new[] { "Insurance.Address" }) }
        };

        /// <summary>
        /// For each class that a special document names, what its record is read with.
        /// </summary>
        private static readonly Dictionary<Type, string[]> SpecialLinks = new Dictionary<Type, string[]>
        {
            { typeof(OperationDay), new[] { "Surgeon", "Operations.Patient" } }
        };

        private readonly IFileTransferService _fileTransferService;
        private readonly ISettingsRepository _settingsRepository;

        public ReportingRepository(BelvinixContextFactory contextFactory, IFileTransferService fileTransferService,
            ISettingsRepository settingsRepository)
            : base(contextFactory)
        {
            _fileTransferService = fileTransferService;
            _settingsRepository = settingsRepository;
        }

        #region Templates

        /// <summary>
        /// With its category and data sources.
        /// </summary>
        public Task<IDocumentTemplate> GetTemplateForEdit(int id)
        {
            return LoadOne<IDocumentTemplate>(c => Templates(c).FirstOrDefault(t => t.Id == id));
        }

        public Task<IEnumerable<IDocumentTemplate>> GetTemplatesForList()
        {
            return Load<IDocumentTemplate>(c => Templates(c).OrderBy(t => t.Title));
        }

        private static IQueryable<DocumentTemplate> Templates(BelvinixContext context)
        {
            return context.Set<DocumentTemplate>().Include(t => t.Category).Include(t => t.DataSources);
        }

        public Task<IEnumerable<IDocumentTemplateCategory>> GetTemplateCategoriesForList()
        {
            return Load<IDocumentTemplateCategory>(c => c.Set<DocumentTemplateCategory>().OrderBy(x => x.Name));
        }

        /// <summary>
        /// Stored at once, with an empty document of the configured format.
        /// </summary>
        public async Task<int> CreateTemplate(string name, int categoryId)
        {
            var template = new DocumentTemplate { Title = name, CategoryId = categoryId };
            Add(template);
            await Save();
            await _fileTransferService.UploadTemplate(template.Id,
                DocumentFiller.Empty((await _settingsRepository.GetServerConfig()).DocumentConfig.DocumentFormat));
            return template.Id;
        }

        /// <summary>
        /// Stored at once: the template's document and data sources under the title followed by
        /// "Copy" in the language.
        /// </summary>
        public async Task<int> CopyTemplate(int id, string lang)
        {
            var original = await LoadOne(c => Templates(c).First(t => t.Id == id));
            var copy = new DocumentTemplate
            {
                Title = $"{original.Title} ({Strings.Singleton.ResourceManager.GetString(nameof(Strings.Copy), CultureInfo.GetCultureInfo(lang))})",
                CategoryId = original.CategoryId
            };
            foreach (var source in original.DataSources)
                copy.AddDataSource(new DocumentDataSource { Name = source.Name, Type = source.Type });
            AddDeep(copy);
            await Save();
            await _fileTransferService.UploadTemplate(copy.Id, await _fileTransferService.DownloadTemplate(id));
            return copy.Id;
        }

        /// <summary>
        /// Stored at once, with its data sources; its document is deleted.
        /// </summary>
        public async Task RemoveTemplate(IDocumentTemplate template)
        {
            RemoveDeep(template);
            await Save();
            File.Delete(FileTransferService.TemplatePath(await _settingsRepository.GetServerConfig(), template.Id));
        }

        #endregion Templates

        #region Documents

        /// <summary>
        /// The template filled with the records chosen for its data sources (types and ids in the
        /// order of its data sources; id 0 for none), stored as a file of the patient in the first
        /// file category.
        /// </summary>
        public async Task<int> CreateDocument(int templateId, int patientId, int?[] types, int[] ids, string language)
        {
            var template = await LoadOne(c => Templates(c).First(t => t.Id == templateId));
            var records = new Dictionary<string, object>();
            var sources = template.DataSources.ToList();
            for (var i = 0; i < sources.Count; i++)
                records[sources[i].Name] = await Record(DataTypes[types[i]], ids[i]);
            var document = await Fill(await _fileTransferService.DownloadTemplate(templateId), records, language);
            var file = new PatientFile
            {
                PatientId = patientId,
                CategoryId = await LoadOne(c => c.Set<FileCategory>().OrderBy(f => f.Id).Select(f => f.Id).First()),
                Date = DateTime.Now,
                Comment = template.Title,
                FileName = $"{string.Concat(template.Title.Select(ch => Path.GetInvalidFileNameChars().Contains(ch) ? '_' : ch))}.{DocumentFiller.FormatOf(document)}",
                IsEditable = true
            };
            await _fileTransferService.UploadNewDocument(file, document);
            return file.Id;
        }

        /// <summary>
        /// The template file of the name in the templates folder, filled with the records named
        /// "Class:Variable" (an entity class and the variable the template names it by), written
        /// to the temporary folder; returns the path of the new document.
        /// </summary>
        public async Task<string> CreateSpecialDocument(string filename, Dictionary<string, int> variables, string language)
        {
            var config = await _settingsRepository.GetServerConfig();
            var records = new Dictionary<string, object>();
            foreach (var variable in variables)
            {
                var name = variable.Key.Split(':');
                var type = typeof(Entity).Assembly.GetType($"{typeof(Entity).Namespace}.{name[0]}", true);
                string[] links;
                var record = await Record(Tuple.Create(type, SpecialLinks.TryGetValue(type, out links) ? links : new string[0]), variable.Value);
                // An operation day's agenda lists its operations by their start.
                if (record is OperationDay day)
                    day.Operations = day.Operations?.OrderBy(o => o.Start).ToList();
                records[name[1]] = record;
            }
            var document = await Fill(File.ReadAllBytes(FileTransferService.TemplatePath(config, filename)), records, language);
            var path = Path.Combine(config.FullTemporaryPath, $"{filename} {Guid.NewGuid()}.{DocumentFiller.FormatOf(document)}");
            Directory.CreateDirectory(config.FullTemporaryPath);
            File.WriteAllBytes(path, document);
            return path;
        }

        private async Task<object> Record(Tuple<Type, string[]> dataType, int id)
        {
            return id == 0 ? null : await LoadOne(c => ForEntity(typeof(Repository), nameof(Find), dataType.Item1, c, id, dataType.Item2));
        }

        /// <summary>
        /// Filled in the language's culture, which the records' own texts (such as the
        /// salutation) follow too.
        /// </summary>
        private static Task<byte[]> Fill(byte[] template, IDictionary<string, object> records, string language)
        {
            return Task.Run(() =>
            {
                var culture = CultureInfo.GetCultureInfo(language);
                var previous = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = culture;
                try
                {
                    return DocumentFiller.Fill(template, records, culture);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = previous;
                }
            });
        }

        #endregion Documents

        #region Contacts and Insurances

        public Task<IEnumerable<IContact>> GetAllContacts()
        {
            return Load<IContact>(c => c.Set<Contact>().Include(x => x.Address).OrderBy(x => x.LastName).ThenBy(x => x.FirstName));
        }

        /// <summary>
        /// Stored at once, with its address.
        /// </summary>
        public async Task DeleteContact(IContact contact)
        {
            var stored = await LoadOne(c => c.Set<Contact>().Include(x => x.Address).First(x => x.Id == contact.Id));
            Remove(stored);
            if (stored.Address != null)
                Remove(stored.Address);
            await Save();
        }

        public Task<IEnumerable<IPatientInsurance>> GetPatientInsurancesForPatient(int patientId)
        {
            return Load<IPatientInsurance>(c => c.Set<PatientInsurance>().Include(x => x.Insurance).Where(x => x.PatientId == patientId));
        }

        #endregion Contacts and Insurances
    }
}
