/*
 * Prepares and creates a report document for the selected patient from a document template.
 * LoadData reads the template id from the navigation parameters, and GetTemplate loads the
 * template and then runs eleven loaders in parallel. Each loader puts a sorted list of candidates
 * into _sourcesDict under its data type. The template's data sources then become
 * DataSourcePresenter rows whose choices come from that dictionary and which get default values.
 * Create sends each row's type and the Id of its chosen value to the reporting repository, opens
 * the new document for editing and moves to the consultation main screen.
 */
namespace Belvinix.Client.Modules.Reporting.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Linq;
    using Belvinix.Common.Data.Entities;
    using Belvinix.Common.Enumerations;
    using Belvinix.Common.Interfaces.Entities;
    using Belvinix.Common.Interfaces.Repositories;
    using Belvinix.Common.Interfaces.Services;
    using global::Common.Enums;
    using global::Common.Extensions;
    using Belvinix.Common.Tools;
    using Belvinix.Common.ViewModel;
    using FizzWare.NBuilder;
    using GalaSoft.MvvmLight.Command;
    using Tools;

    /// <summary>
    /// Document view model
    /// </summary>
    public class CreateDocumentVM : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the bindable properties below; the typed lists keep each loader's
        /// sorted result, and the same items are copied into _sourcesDict.
        /// </summary>
        private IDocumentTemplate template;
        private IPatient patient;
        private IEnumerable<DataSourcePresenter> sources;
        private List<IContact> _contacts;
        private List<IConsultation> _consultations;
        private List<IPatientAppointment> _appointments;
        private List<IInvoice> _invoices;
        private List<IStaff> _staffMembers;
        private List<IOphtGlasses> _glasses;
        private List<IOphtSubjectiveRefraction> _subjectiveRefractions;
        private List<IOphtObjectiveRefraction> _objectiveRefractions;
        private List<IOphtKeratometry> _keratometries;
        private List<IPatientInsurance> _insurances;
        private readonly IPatientRepository _patientRepository;
        private readonly IAccountingRepository _accountingRepository;
        private readonly IConsultationRepository _consultationRepository;
        private readonly IUserRepository _userRepository;
        private readonly IAgendaRepository _agendaRepository;
        private readonly IReportingRepository _reportingRepository;
        private readonly IAuthService _authService;
        private readonly IDocumentService _documentService;

        /// <summary>
        /// Template
        /// </summary>
        public IDocumentTemplate Template
        {
            get { return this.template; }
            set
            {
                // Reference comparison, so assigning the same template again raises no
                // PropertyChanged notification.
                if (this.template == value) { return; }
                this.template = value;
                this.OnPropertyChanged("Template");
            }
        }

        /// <summary>
        /// Patient
        /// </summary>
        public IPatient Patient
        {
            get { return this.patient; }
            set
            {
                if (this.patient == value) { return; }
                this.patient = value;
                this.OnPropertyChanged("Patient");
            }
        }

        /// <summary>
        /// Gets or sets the sources.
        /// </summary>
        public IEnumerable<DataSourcePresenter> Sources
        {
            get { return this.sources; }
            set
            {
                if (this.sources == value) return;

                this.sources = value;
                this.OnPropertyChanged("Sources");
            }
        }

        /// <summary>
        /// Gets or sets the create document command.
        /// </summary>
        public RelayCommand CreateDocumentCommand
        {
            get
            {
                return createDocumentCommand;
            }
            set
            {
                if (this.createDocumentCommand == value) return;

                this.createDocumentCommand = value;
                this.OnPropertyChanged("CreateDocumentCommand");
            }
        }

        /// <summary>
        /// Gets or sets the back command.
        /// </summary>
        public RelayCommand BackCommand
        {
            get
            {
                return backCommand;
            }
            set
            {
                if (this.backCommand == value) return;

                this.backCommand = value;
                this.OnPropertyChanged("BackCommand");
            }
        }

        #region Fields

        /// <summary>
        /// Candidate values per data type, written by the Get* loaders and read once by GetTemplate
        /// to fill each presenter's Choices; a type no loader adds has no key here.
        /// </summary>
        private Dictionary<DocumentDataType, List<object>> _sourcesDict = new Dictionary<DocumentDataType, List<object>>();
        private RelayCommand createDocumentCommand;
        private RelayCommand backCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// Used at run time: stores the injected repositories and services and wires both commands.
        /// The commands are only created in this constructor.
        /// </summary>
        public CreateDocumentVM(
            IPatientRepository patientRepository,
            IAccountingRepository accountingRepository,
            IConsultationRepository consultationRepository,
            IUserRepository userRepository,
            IAgendaRepository agendaRepository,
            IReportingRepository reportingRepository,
            IAuthService authService,
            IDocumentService documentService)
        {
            _patientRepository = patientRepository;
            _accountingRepository = accountingRepository;
            _consultationRepository = consultationRepository;
            _userRepository = userRepository;
            _agendaRepository = agendaRepository;
            _reportingRepository = reportingRepository;
            _authService = authService;
            _documentService = documentService;

            this.CreateDocumentCommand = new RelayCommand(this.Create);
            this.BackCommand = new RelayCommand(this.Back);
        }

        /// <summary>
        /// Designer constructor: no dependencies are set and no commands exist, so outside design
        /// mode the instance stays empty.
        /// </summary>
        public CreateDocumentVM()
        {
            if (IsInDesignMode)
            {
                GenerateTestData();
            }
        }

        #endregion

        #region Methods

        /// <summary>Loads the data.</summary>
        /// <returns></returns>
        public override async Task LoadData()
        {
            try
            {
                // The cast assumes the navigation parameter holds a boxed int; a missing key or
                // another type throws, and the catch below shows it as a loading error.
                int templateId = (int)NavigationContext.Parameters[NavigationParameterNames.Id];
                
                // Load the data from the server service
                await GetTemplate(templateId);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                // Clears the busy flag whether loading succeeded or failed; GetTemplate sets it at
                // its start.
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Used to create document.
        /// </summary>
        private async void Create()
        {
            #region Create Document

            // Nothing to create until the template and its sources have been loaded.
            if (Template == null || Sources == null) return;

            // Lazily maps each row to the Id of its chosen value, read by reflection, so every
            // non-null Value must expose a public Id property holding an int. An empty choice
            // (such as a Contact row left unset) is sent as 0. Example: rows Patient with Id 42
            // and Contact with null give ids [42, 0].
            IEnumerable<int> sources = Sources.Select(x => 
            {
                // If selected value is null, return 0 as a placeholder for nulls
                return (x.Value == null) ? 0 : (int)x.Value.GetType().GetProperty("Id").GetValue(x.Value);
            });

            #region Create document and open editor for editing

            int documentId;
            try
            {
                // Type and id arrays are both built from Sources in the same order, so element n
                // of each describes the same template data source; the UI culture's two-letter
                // code (for example "de" for de-CH) picks the document language.
                documentId = await _reportingRepository.CreateDocument(
                    Template.Id,
                    _patientRepository.SelectedPatientId,
                    Sources.Select(x => x.Type.Value).ToArray(),
                    sources.ToArray(),
                    Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
            }
            catch (Exception ex)
            {
                // No document was created, so the screen stays open with the chosen values.
                ChildWindowService.ShowSavingErrorWindow(ex);
                return;
            }
            
            // Reached only once the document exists. If opening the editor fails, a warning is
            // shown and the method still navigates on, because the created document is kept.
            try
            {
                await _documentService.EditDocument(documentId);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowErrorWindow(Strings.BelvinixPlusUnreachable,
                                                   Strings.BelvinixPlusUnreachableMessage,
                                                   ex,
                                                   LogLevel.Warning);
            }
            #endregion

            #endregion

            // Leaves the screen after a successful create, whether or not the editor opened.
            NavigationService.ToConsultationMain();
        }

        /// <summary>
        /// Navigates the to back.
        /// </summary>
        private void Back()
        {
            NavigationService.ToPickReport();
        }
        
        #region Data Loading

        /// <summary>
        /// Loads the template first and then the candidate lists it can choose from, then builds
        /// Sources. Exceptions are not caught here; they reach LoadData's catch.
        /// </summary>
        private async Task GetTemplate(int templateId)
        {
            this.IsBusy = true;

            int patientId = _patientRepository.SelectedPatientId;

            // Get template and patient object
            Template = await _reportingRepository.GetTemplateForEdit(templateId);

            // The eleven loaders run together and each writes its own key of _sourcesDict, so all
            // keys exist before Sources is built below.
            await Task.WhenAll(new Task[]
            {
                GetPatient(patientId),
                GetAppointments(patientId),
                GetConsultations(patientId),
                GetGlasses(patientId),
                GetSubjectives(patientId),
                GetObjectives(patientId),
                GetKeratometries(patientId),
                GetInvoices(patientId),
                GetStaffMembers(),
                GetContacts(),
                GetPatientInsurances(patientId)
            });

            // Each template data source's numeric Type is turned into a DocumentDataType and used
            // as the key into _sourcesDict; a type with no loader throws KeyNotFoundException.
            // ToList materializes the presenters so the defaults set below stay on the same
            // objects the view binds to.
            this.Sources = Template.DataSources
                .Select(source => new {source, type = Enumeration.FromValue<DocumentDataType>(source.Type)}) // selects source and type
                .Select(a => new DataSourcePresenter
                    {
                        Choices = _sourcesDict[a.type],
                        Key = a.source.Name,
                        Type = a.type
                    })
                .ToList(); // create a list of data source presenter

            // Set default values
            foreach (var source in Sources)
            {
                // Contact rows get no default and keep a null Value until the user picks one.
                if (source.Type == DocumentDataType.Contact)
                    continue;

                // Staff rows default to the authenticated user if present among the active staff,
                // otherwise to the first staff member; First throws when no active staff were
                // loaded. Other rows take the first choice, which with the loaders' descending
                // sorts is the newest entry, or null when the list is empty.
                if (source.Type == DocumentDataType.StaffMember)
                    source.Value = source.Choices
                        .OfType<IStaff>()
                        .FirstOrDefault(x => x.Id == _authService.AuthenticatedUser.Id)
                        ?? source.Choices.First();
                else
                    source.Value = source.Choices.FirstOrDefault();
            }

            this.IsBusy = true;
        }

        /// <summary>
        /// Gets the patient.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        private async Task GetPatient(int patientId)
        {
            // Add patient
            Patient = await _patientRepository.Get<IPatientCh>(patientId);
            // The patient is the only choice for the Patient data type.
            _sourcesDict[DocumentDataType.Patient] = new List<object> { Patient };
        }

        private async Task GetAppointments(int patientId)
        {
            // Get appointments
            _appointments = (await _agendaRepository.GetAppointmentsForPatient(patientId))
                    .OrderByDescending(a => a.Date)
                    .ToList();
            // Newest appointment first, so it becomes the default choice.
            _sourcesDict[DocumentDataType.Appointment] = new List<object>(_appointments);
        }

        /// <summary>
        /// Gets the consultations.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        private async Task GetConsultations(int patientId)
        {
            // Get consultations and convert to IConsultation
            _consultations = (await _consultationRepository.GetOphtConsultationsForPatient(patientId))
                    .OrderByDescending(x => x.Date)
                    .Cast<IConsultation>()
                    .ToList();
            // Ordered by date descending before the cast, so the default is the most recent
            // consultation.
            _sourcesDict[DocumentDataType.Consultation] = new List<object>(_consultations);
        }

        /// <summary>
        /// Gets the glasses.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        private async Task GetGlasses(int patientId)
        {
            // Get glasses
            _glasses = (await _consultationRepository.GetGlassesForReport(patientId))
                    .OrderByDescending(x => x.ConsultationId)
                    .ToList();
            // Highest ConsultationId first; that entry becomes the default choice.
            _sourcesDict[DocumentDataType.OphtGlasses] = new List<object>(_glasses);
        }

        /// <summary>
        /// Gets the subjectives.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        private async Task GetSubjectives(int patientId)
        {
            // Get subjectives
            _subjectiveRefractions = (await _consultationRepository.GetSubjectivesForReport(patientId))
                    .OrderByDescending(x => x.ConsultationId)
                    .ToList();
            // The dictionary holds the same refraction objects, so the titles set below are
            // visible through the presenters' choices.
            _sourcesDict[DocumentDataType.OphtSubjectiveRefraction] = new List<object>(_subjectiveRefractions);

            // Compute titles for each subjective
            foreach (var grouping in _subjectiveRefractions.GroupBy(x => x.ConsultationId))
            {
                // Numbering restarts at 1 for each consultation. Example: a consultation with
                // three subjective refractions gives titles numbered 1 of 3, 2 of 3 and 3 of 3,
                // each prefixed by that consultation's date as day.month.year in brackets.
                int i = 1;
                foreach (var subj in grouping)
                {
                    // Requires each refraction's Consultation to be loaded, since its Date is read
                    // for the prefix.
                    subj.Title = "[{0:dd.MM.yyyy}] ".F(subj.Consultation.Date) + Strings.SubjectiveRefractionXOfY.F(i++, grouping.Count());
                }
            }
        }

        /// <summary>
        /// Gets the objectives.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        private async Task GetObjectives(int patientId)
        {
            // Get objectives
            _objectiveRefractions = (await _consultationRepository.GetObjectivesForReport(patientId))
                    .OrderByDescending(x => x.ConsultationId)
                    .ToList();
            // Highest ConsultationId first; that entry becomes the default choice.
            _sourcesDict[DocumentDataType.OphtObjectiveRefraction] = new List<object>(_objectiveRefractions);
        }

        /// <summary>
        /// Gets the keratometries.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        private async Task GetKeratometries(int patientId)
        {
            // Get keratometries
            _keratometries = (await _consultationRepository.GetKeratometriesForReport(patientId))
                    .OrderByDescending(x => x.ConsultationId)
                    .ToList();
            // Highest ConsultationId first; that entry becomes the default choice.
            _sourcesDict[DocumentDataType.OphtKeratometry] = new List<object>(_keratometries);
        }

        /// <summary>
        /// Gets the invoices.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        private async Task GetInvoices(int patientId)
        {
            // Get invoices
            _invoices = (await _accountingRepository.GetInvoicesByPatient(patientId))
                    .OrderByDescending(x => x.Id)
                    .Cast<IInvoice>()
                    .ToList();
            // Highest invoice Id first; that entry becomes the default choice.
            _sourcesDict[DocumentDataType.Invoice] = new List<object>(_invoices);
        }
       
        /// <summary>
        /// Gets the staff members.
        /// </summary>
        /// <returns></returns>
        private async Task GetStaffMembers()
        {
            // Get Staff
            _staffMembers = (await _userRepository.GetAllActive<IStaff>()).OrderBy(x => x.Token).ToList();
            // Sorted by Token ascending; GetTemplate prefers the authenticated user over the first
            // entry when setting the default.
            _sourcesDict[DocumentDataType.StaffMember] = new List<object>(_staffMembers);
        }

        /// <summary>
        /// Gets the contacts.
        /// </summary>
        /// <returns></returns>
        private async Task GetContacts()
        {
            // Get contacts
            _contacts = (await _reportingRepository.GetAll<IContact>()).OrderBy(x => x.LastName).ThenBy(x => x.FirstName).ToList();
            // Sorted by last name then first name; GetTemplate gives Contact rows no default.
            _sourcesDict[DocumentDataType.Contact] = new List<object>(_contacts);
        }

        private async Task GetPatientInsurances(int patientId)
        {
            _insurances = (await _reportingRepository.GetPatientInsurancesForPatient(patientId))
                .OrderByDescending(x => x.ValidTo)
                .ToList();
            // Insurance with the latest ValidTo first, so it becomes the default choice.
            _sourcesDict[DocumentDataType.Insurance] = new List<object>(_insurances);
        }

        #endregion

        /// <summary>
        /// Generates test data.
        /// </summary>
        private void GenerateTestData()
        {
            int i = 0;
            // Design-time template with eleven data sources whose Type values run from 0 to 10,
            // counted by the shared i captured in the lambda.
            Template = Builder<DocumentTemplate>.CreateNew()
                .With(x =>
                {
                    // The i counter lives outside the builder, so each presenter receives the next
                    // consecutive type value.
                    x.DataSources = Builder<DocumentDataSource>.CreateListOfSize(11)
                    .All()
                    .With(y => y.Type = i++)
                    .Build();
                    return x.DataSources;
                }).Build();

            Patient = Builder<Patient>.CreateNew().Build();
            
            // Array position must match the DocumentDataType value used below: the presenter built
            // n-th gets type value n and takes its choices from lists[n].
            var lists = new List<object>[]
            {
                new List<object>() {Patient},
                Builder<Contact>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<OphtConsultation>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<PatientAppointment>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<Invoice>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<Doctor>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<OphtGlasses>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<OphtSubjectiveRefraction>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<OphtObjectiveRefraction>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<OphtKeratometry>.CreateListOfSize(5).Build().Cast<object>().ToList(),
                Builder<PatientInsurance>.CreateListOfSize(5)
                    .All()
                    .With(pi => pi.Insurance = Builder<Insurance>.CreateNew().Build())
                    .Build().Cast<object>().ToList()
            };

            // Three counters advance together, one per With call, so presenter n gets lists[n] as
            // choices, its first element as value and the type for value n.
            int j = 0, k = 0, l = 0;
            Sources = Builder<DataSourcePresenter>.CreateListOfSize(11)
                .All()
                .With(x => x.Value = lists[j++].FirstOrDefault())
                .With(x => x.Type = Enumeration.FromValue<DocumentDataType>(k++))
                .With(x => x.Choices = lists[l++])
                .Build();
        }

        #endregion
    }
}
