using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Enums;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Ninject;
using TestData.Builders;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.ConsultationOphtModule.ChildWindowService;
using Belvinix.Common.ViewModel;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    /// <summary>
    /// Main view model for the consultation screen. It holds the patient's consultations, the right
    /// (newest) and left (compared) consultation panels and the sub-modules that show refractions,
    /// medication, files, history and interventions.
    /// </summary>
    public class ConsultationMainVM : ViewModelBase
    {
        private IList<IOphtConsultation> consultations;

        /// <summary>
        /// All of the ophthalmology consultations for this patient. 
        /// Will be set in the LoadData method by patient id
        /// </summary>
        public IList<IOphtConsultation> Consultations
        {
            get
            {
                return this.consultations;
            }
            set
            {
                if (this.consultations == value)
                {
                    return;
                }

                this.consultations = value;
                this.OnPropertyChanged(nameof(this.Consultations));
            }
        }

        private IOphtConsultation selectedConsultation;

        /// <summary>
        /// The consultation that is selected in the datagrid. Refresh LeftConsultation onpropertychanged.
        /// </summary>
        public IOphtConsultation SelectedConsultation
        {
            get
            {
                return this.selectedConsultation;
            }
            set
            {
                if (this.selectedConsultation == value)
                {
                    return;
                }

                this.selectedConsultation = value;
                this.OnSelectedConsultationChanged();
                this.OnPropertyChanged(nameof(this.SelectedConsultation));
            }
        }

        private ConsultationVM leftConsultation;

        /// <summary>
        /// The selected consultation from the datagrid. The left in the chart
        /// </summary>
        public ConsultationVM LeftConsultation
        {
            get
            {
                return this.leftConsultation;
            }
            set
            {
                if (this.leftConsultation == value)
                {
                    return;
                }

                this.leftConsultation = value;
                this.OnPropertyChanged(nameof(this.LeftConsultation));
            }
        }

        private ConsultationVM rightConsultation;

        /// <summary>
        /// The latest consultation. Located to the right of the chart
        /// </summary>
        public ConsultationVM RightConsultation
        {
            get
            {
                return this.rightConsultation;
            }
            set
            {
                if (this.rightConsultation == value)
                {
                    return;
                }

                this.rightConsultation = value;
                this.OnPropertyChanged(nameof(this.RightConsultation));
            }
        }

        private RefractionsVM refractions;

        /// <summary>
        /// Refraction Module
        /// Set in the LoadData method
        /// </summary>
        public RefractionsVM Refractions
        {
            get
            {
                return this.refractions;
            }
            private set
            {
                if (this.refractions == value)
                {
                    return;
                }



                this.refractions = value;
               
                this.OnPropertyChanged(nameof(this.Refractions));
            }
        }

        private MedicationVM medication;

        /// <summary>
        /// Medication Module
        /// Set in the LoadData method
        /// </summary>
        public MedicationVM Medication
        {
            get
            {
                return this.medication;
            }
            set
            {
                if (this.medication == value)
                {
                    return;
                }

                this.medication = value;
                this.OnPropertyChanged(nameof(this.Medication));
            }
        }

        private FilesVM files;

        /// <summary>
        /// Files Module
        /// Set in the LoadData method
        /// </summary>
        public FilesVM Files
        {
            get
            {
                return this.files;
            }
            private set
            {
                if (this.files == value)
                {
                    return;
                }

                this.files = value;
                this.OnPropertyChanged(nameof(this.Files));
            }
        }

        private HistoryVM history;

        /// <summary>
        /// History Module
        /// Set in the LoadData method
        /// </summary>
        public HistoryVM History
        {
            get
            {
                return this.history;
            }
            private set
            {
                if (this.history == value)
                {
                    return;
                }

                this.history = value;
                this.OnPropertyChanged(nameof(this.History));
            }
        }

        private InterventionsVM interventions;

        /// <summary>
        /// Intervention Module
        /// Set in the LoadDat method
        /// </summary>
        public InterventionsVM Interventions
        {
            get
            {
                return this.interventions;
            }
            private set
            {
                if (this.interventions == value)
                {
                    return;
                }

                this.interventions = value;
                this.OnPropertyChanged(nameof(this.Interventions));
            }
        }

        private IEnumerable<IDoctor> doctors;

        /// <summary>
        /// All of the doctors. Set in the LoadData method.
        /// </summary>
        public IEnumerable<IDoctor> Doctors
        {
            get
            {
                return this.doctors;
            }
            set
            {
                if (this.doctors == value)
                {
                    return;
                }

                this.doctors = value;
                this.OnPropertyChanged(nameof(this.Doctors));
            }
        }

        private bool showGlaucomaModule;

        /// <summary>
        /// Flag to indicate if we show the glaucoma module or not
        /// </summary>
        public bool ShowGlaucomaModule
        {
            get { return this.showGlaucomaModule; }
            set
            {
                if (this.showGlaucomaModule == value)
                {
                    return;
                }

                this.showGlaucomaModule = value;
                this.OnPropertyChanged(nameof(this.ShowGlaucomaModule));
            }
        }

        private bool showRetinaModule;

        /// <summary>
        /// Flag to indicate if we show the Retina module or not
        /// </summary>
        public bool ShowRetinaModule
        {
            get { return this.showRetinaModule; }
            set
            {
                if (this.showRetinaModule == value)
                {
                    return;
                }

                this.showRetinaModule = value;
                this.OnPropertyChanged(nameof(this.ShowRetinaModule));
            }
        }

        private IConsultationRepository consultationRepository;

        /// <summary>
        /// Gets the repository that is used to communicate with the database
        /// </summary>
        public IConsultationRepository ConsultationRepository
        {
            get { return this.consultationRepository; }
            set
            {
                if (this.consultationRepository == value)
                {
                    return;
                }

                this.consultationRepository = value;
                this.OnPropertyChanged(nameof(this.ConsultationRepository));
            }
        }

        /// <summary>
        /// Gets the auth service that is used for token.
        /// </summary>
        public IAuthService AuthService { get; }

        /// <summary>
        /// Gets the patient repository that is used to select the patient id
        /// </summary>
        public IPatientRepository PatientRepository { get; }

        /// <summary>
        /// Engine for all of the operations.
        /// </summary>
        public IConsultationOphtBusinessEngine ConsultationOphtBusinessEngine { get; }

        /// <summary>
        /// The child window service to show pop ups
        /// </summary>
        public IOphtChildWindowService OphtChildWindowService { get; }

        /// <summary>
        /// Repo to hold information
        /// </summary>
        public IAccountingRepository AccountingRepository { get; }

        /// <summary>
        /// Repo to get all of the users
        /// </summary>
        public ICacheRepository CacheRepository { get; }

        /// <summary>
        /// The print document service.
        /// </summary>
        public IDocumentService DocumentService { get; }

        /// <summary>
        /// EventAggregator to publish and sign on to evnets
        /// </summary>
        public IEventAggregator EventAggregator { get; }

        private IEntityFactory entityFactory;

        /// <summary>
        /// Factory to make entities
        /// </summary>
        public IEntityFactory EntityFactory
        {
            get { return this.entityFactory; }
            set
            {
                if (this.entityFactory == value)
                {
                    return;
                }

                this.entityFactory = value;
                this.OnPropertyChanged(nameof(this.EntityFactory));
            }
        }

        private RelayCommand newCommand;

        /// <summary>
        /// Bound to the new button on the view. Called to make a new consultation
        /// </summary>
        public RelayCommand NewCommand
        {
            get { return this.newCommand; }
            set
            {
                if (this.newCommand == value)
                {
                    return;
                }

                this.newCommand = value;
                this.OnPropertyChanged(nameof(this.NewCommand));
            }
        }

        private RelayCommand saveCommand;

        /// <summary>
        /// Bound to the save button, takes user back to the agenda today module.
        /// </summary>
        public RelayCommand SaveCommand
        {
            get { return this.saveCommand; }
            set
            {
                if (this.saveCommand == value)
                {
                    return;
                }

                this.saveCommand = value;
                this.OnPropertyChanged(nameof(this.SaveCommand));
            }
        }

        private RelayCommand updateCommand;

        /// <summary>
        /// Bounded to the update button, saves and then updates this modules consultations.
        /// </summary>
        public RelayCommand UpdateCommand
        {
            get { return this.updateCommand; }
            set
            {
                if (this.updateCommand == value)
                {
                    return;
                }

                this.updateCommand = value;
                this.OnPropertyChanged(nameof(this.UpdateCommand));
            }
        }

        private RelayCommand<string> copyCommand;

        /// <summary>
        /// Bound to the S|O|A|P comboboxes on the view.
        /// Takes the value from the left consultation and applies it to the right consultation
        /// </summary>
        public RelayCommand<string> CopyCommand
        {
            get { return this.copyCommand; }
            set
            {
                if (this.copyCommand == value)
                {
                    return;
                }

                this.copyCommand = value;
                this.OnPropertyChanged(nameof(this.CopyCommand));
            }
        }

        /// <summary>
        /// Contructor for ninjext to be called from.
        /// </summary>
        /// <param name="consultationRepository">The repo to communicate with the db</param>
        /// <param name="authService">The auth service with the token</param>
        /// <param name="patientRepository">The patient repo to communicate with</param>
        /// <param name="consultationOphtBusinessEngine">The buisness engine to work with consultations</param>
        /// <param name="ophtChildWindowService">child window to show pop ups</param>
        /// <param name="accountingRepository">The repo to communicate with is</param>
        /// <param name="cacheRepository">The cache repo to get the users</param>
        /// <param name="documentService">The document service </param>
        /// <param name="eventAggregator">The event aggregator</param>
        /// <param name="entityFactory">The entity factory</param>
        [Inject]
        public ConsultationMainVM(IConsultationRepository consultationRepository, IAuthService authService, IPatientRepository patientRepository, 
            IConsultationOphtBusinessEngine consultationOphtBusinessEngine, IOphtChildWindowService ophtChildWindowService, IAccountingRepository accountingRepository,
            ICacheRepository cacheRepository, IDocumentService documentService, IEventAggregator eventAggregator, IEntityFactory entityFactory)
        {
            this.ConsultationRepository = consultationRepository;
            this.AuthService = authService;
            this.PatientRepository = patientRepository;
            this.ConsultationOphtBusinessEngine = consultationOphtBusinessEngine;
            this.OphtChildWindowService = ophtChildWindowService;
            this.AccountingRepository = accountingRepository;
            this.CacheRepository = cacheRepository;
            this.DocumentService = documentService;
            this.EventAggregator = eventAggregator;
            this.EntityFactory = entityFactory;

            // Set Commands
            this.NewCommand = new RelayCommand(this.New);
            this.UpdateCommand = new RelayCommand(async () => await this.Update());
            this.SaveCommand = new RelayCommand(this.Save);
            this.CopyCommand = new RelayCommand<string>(this.Copy);

            this.EventAggregator.GetEvent<SelectedPatientChangedEvent>().Subscribe(this.OnPatientChanged);
            this.EventAggregator.GetEvent<ClassificationsChanged>().Subscribe(this.OnClassificationChanged);

            this.SetNavigationInterceptRepository(this.ConsultationRepository);
        }

        /// <summary>
        /// Load and call from the Xml
        /// </summary>
        public ConsultationMainVM(bool makeChildren = true)
        {
            this.GenerateTestData(makeChildren);
        }


        /// <summary>
        /// Loads the nessesairy information nessesairy for this module.
        /// Gets by the patient id, spawns the other modules and refreshes them
        /// Finds the classification and shows/hides the retina/glaucoma module
        /// </summary>
        /// <returns></returns>
        public override async Task LoadData()
        {
            try
            {
                this.IsBusy = true;

                // Gets all of the doctors
                this.Doctors = this.CacheRepository.AllUsers.OfType<IDoctor>().OrderBy(x => x.Token).ToList();
                
                // Gets the patient id
                int patientId = this.PatientRepository.SelectedPatientId;

                // Sets all of the ophtalalmology consultations fro the patient id
                var cons = await this.ConsultationRepository.GetOphtConsultationsForPatient(patientId);
                // A later patient change has started its own load; this one is for the old patient.
                if (patientId != this.PatientRepository.SelectedPatientId)
                {
                    return;
                }

                // Newest first, with the higher Id first when two dates are equal. Index 0 becomes
                // the right panel and index 1 the left, so changing this order changes which
                // visits are compared.
                this.Consultations = cons.OrderByDescending(x => x.Date).ThenByDescending(x => x.Id).ToList();

                // Sets the flags to show retina and glaucoma module
                await this.EvaluateClassifications(patientId);
                if (patientId != this.PatientRepository.SelectedPatientId)
                {
                    return;
                }

                // Get the latest consultation, the right in the chart
                var selected = this.Consultations.FirstOrDefault();

                // gets the second consultation that could be null, the left in the chart
                var consToEvaluate = this.Consultations.Skip(1).FirstOrDefault();

                // Spawns the right consultation
                this.RightConsultation = new ConsultationVM(this, selected);

                // Spawns the left consultation
                this.LeftConsultation = new ConsultationVM(this, consToEvaluate);

                // Creates the refractions module
                this.Refractions = new RefractionsVM(this, selected);

                // Create the Medication module
                this.Medication = new MedicationVM(this);

                // Create the files module
                this.Files = new FilesVM(this);

                // Create the history module
                this.History = new HistoryVM(this);

                // Create the intervention module
                this.Interventions = new InterventionsVM(this);
                
                // Run all of the sub module loading to refresh the datagrids
                await Task.WhenAll(
                    this.RightConsultation.OnNavigatedToAsync(null),
                    this.LeftConsultation.OnNavigatedToAsync(null),
                    this.Refractions.OnNavigatedToAsync(null),
                    this.Medication.OnNavigatedToAsync(null),
                    this.Files.OnNavigatedToAsync(null),
                    this.History.OnNavigatedToAsync(null),
                    this.Interventions.OnNavigatedToAsync(null));
                
                // Runs after the sub-modules have loaded, so the trees get the loaded injections
                // and drops rather than empty lists.
                this.RefreshSpecialModules();
            }
            catch (Exception ex)
            {
                // Any failure while loading is caught here, so LoadData never throws to its
                // caller. The finally block still clears IsBusy.
                this.ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Spawns new drops and injections in order to refresh the trees.
        /// </summary>
        private void RefreshSpecialModules()
        {
            // Refresh subs temporarily
            this.RightConsultation?.ApplyInjections(this.Interventions.Injections.ToList());
            // Each panel is given a separate ToList copy, so the two panels never share one list
            // instance. The null-conditional only protects the panels; Interventions and
            // Medication must already be set, or this throws.
            this.RightConsultation?.ApplyDrops(this.Medication.Drops.ToList());
            this.LeftConsultation?.ApplyInjections(this.Interventions.Injections.ToList());
            this.LeftConsultation?.ApplyDrops(this.Medication.Drops.ToList());
        }

        /// <summary>
        /// Load the data for the new patient. When the event is fired.
        /// </summary>
        /// <param name="patientId"></param>
        public async void OnPatientChanged(int patientId)
        {
            // async void is used because this is the event handler. Exceptions inside LoadData are
            // already caught there.
            await this.LoadData();
        }

        /// <summary>
        /// Only the glaucoma and retina flags are re-evaluated for the current patient. The
        /// consultations and sub-modules are not reloaded.
        /// </summary>
        public async void OnClassificationChanged(object obj)
        {
            try
            {
                await this.EvaluateClassifications(this.PatientRepository.SelectedPatientId);
            }
            catch (Exception ex)
            {
                this.ChildWindowService.ShowLoadingErrorWindow(ex);
            }
        }

        /// <summary>
        /// Rebuilds the left panel from the newly selected consultation and gives it the current
        /// drops and injections. When the selection is cleared, the left panel is left empty.
        /// </summary>
        protected void OnSelectedConsultationChanged()
        {
            // Clearing first raises a change notification for null before the new panel is set.
            if (this.LeftConsultation != null)
            {
                this.LeftConsultation = null;
            }

            if (this.SelectedConsultation == null)
            {
                this.LeftConsultation = null;
                return;
            }

            this.LeftConsultation = new ConsultationVM(this, this.SelectedConsultation);
            this.RefreshSpecialModules();

        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            // Only the patient-changed subscription is removed here. The ClassificationsChanged
            // subscription stays active after navigating away.
            EventAggregator.GetEvent<SelectedPatientChangedEvent>().Unsubscribe(OnPatientChanged);
        }

        /// <summary>
        /// Checks if the patient has the retina and glaucoma class
        /// </summary>
        /// <param name="patientId">the patientid</param>
        /// <returns> A task</returns>
        public async Task EvaluateClassifications(int patientId)
        {
            var classes = (await this.ConsultationRepository.GetClassificationsForPatient(patientId)).ToList();

            // If the patient has no classifications, Any returns false and both modules are
            // hidden.
            this.ShowGlaucomaModule = classes.Any(c => c.InternalName == PatientClassificationType.Glaucoma.DisplayName);

            this.ShowRetinaModule = classes.Any(c => c.InternalName == PatientClassificationType.Retina.DisplayName);
        }


        /// <summary>
        /// Bounded to the new button on the view.
        /// Creates a new consultation, copies the values of the old consultation to it.
        /// </summary>
        private async void New()
        {
            try
            {
                // Creates a consultation that follows the newest existing one. The former right panel
                // moves to the left, and the new consultation is shown on the right.
                var patient = await ConsultationRepository.Get<IPatient>(PatientRepository.SelectedPatientId);
                // Uses the same ordering as LoadData, so the same consultation counts as the newest.
                // The result is null when the patient has none.
                var highestOldCons = this.Consultations.OrderByDescending(x => x.Date).ThenByDescending(x => x.Id).FirstOrDefault();
                var newCons = await this.ConsultationOphtBusinessEngine.CreateConsultation(patient, highestOldCons, this.ConsultationRepository);

                // The previous right panel moves to the left, so the new visit is compared with the
                // one it replaces.
                this.LeftConsultation = this.RightConsultation;
                this.RightConsultation = new ConsultationVM(this, newCons);
                this.Refractions = new RefractionsVM(this, newCons);

                // This is the synchronous navigation call, unlike the OnNavigatedToAsync calls in
                // LoadData.
                this.RightConsultation.OnNavigatedTo(null);
                this.Refractions.OnNavigatedTo(null);

                // The new consultation and its OD and OS entities are only added to the repository
                // here. Nothing is written until Save or Update calls ConsultationRepository.Save.
                ConsultationRepository.Add(newCons);
                ConsultationRepository.Add(newCons.OD);
                ConsultationRepository.Add(newCons.OS);

                this.RefreshSpecialModules();
            }
            catch (Exception ex)
            {
                this.ChildWindowService.ShowLoadingErrorWindow(ex);
            }
        }


        /// <summary>
        /// Bounded to the save button on the view.
        /// Saves all of the data. Once finished sends the user back to the agenda today module.
        /// </summary>
        private async void Save()
        {
            // Update catches and shows its own errors; navigation to the agenda only happens
            // after a successful save.
            try
            {
                this.IsBusy = true;
                await this.Update();
                // Update clears IsBusy in its own finally block, so IsBusy may already be false
                // before this line runs.
                if (!this.updateFailed)
                {
                    this.NavigationService.ToAgendaToday();
                }
            }
            catch (Exception e)
            {
                this.ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                this.IsBusy = false;
            }

        }

        private bool updateFailed;

        /// <summary>
        /// Bounded to the update button on the view.
        /// Saves all of the data. Once finished reloads update the modules. Removes the client cache
        /// </summary>
        private async Task Update()
        {
            // Saves pending changes, then swaps in a fresh repository from the container, so the
            // cached entities from the old one are dropped.
            try
            {
                this.IsBusy = true;
                this.updateFailed = false;
                await this.ConsultationRepository.Save();
                // The repository is replaced after the save, so anything added before this point
                // must already be saved. The navigation intercept is pointed at the new instance.
                this.ConsultationRepository = BelvinixInject.Get<IConsultationRepository>();
                this.SetNavigationInterceptRepository(this.ConsultationRepository);

                // Publishing the patient-changed event for the same patient triggers
                // OnPatientChanged. That reloads the whole screen through LoadData, if this
                // instance is still subscribed.
                this.EventAggregator.GetEvent<SelectedPatientChangedEvent>().Publish(this.PatientRepository.SelectedPatientId);
            }
            catch (Exception ex)
            {
                this.updateFailed = true;
                this.ChildWindowService.ShowSavingErrorWindow(ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Bounded to the ComboBox on the view. Copys the S|O|A|P from the left to right consultation
        /// </summary>
        /// <param name="soap"></param>
        private void Copy(string soap)
        {
            // Nothing is copied unless both panels hold a consultation.
            var right = this.RightConsultation?.Consultation;
            var left = this.LeftConsultation?.Consultation;

            if (right == null || left == null)
            {
                return;
            }

            // The command parameter must not be null, since ToLower would throw. Comparison
            // ignores case, so "S" and "s" both copy Subjective. Any value other than s, o, a or p
            // does nothing.
            soap = soap.ToLower();
            if (soap == "s")
            {
                right.Subjective = left.Subjective;
            }
            else if (soap == "o")
            {
                right.Objective = left.Objective;
            }
            else if (soap == "a")
            {
                right.Assessment = left.Assessment;
            }
            else if (soap == "p")
            {
                // The "p" entry copies the Procedure field.
                right.Procedure = left.Procedure;
            }
        }

        /// <summary>
        /// Fills the design-time instance with built sample data instead of loading from
        /// repositories. Ten consultations all share the first of three doctors.
        /// </summary>
        private void GenerateTestData(bool makeChildren)
        {
            this.Doctors = new DoctorBuilder().Get(3);
            this.Consultations = new OphtConsultationBuilder().With(x => x.Doctor = this.Doctors.OfType<Common.Data.Entities.Doctor>().First()).Get(10).Cast<IOphtConsultation>().ToList();

            if (makeChildren)
            {
                // Setting SelectedConsultation runs OnSelectedConsultationChanged, which creates a
                // left panel. That panel is replaced on the lines below.
                this.SelectedConsultation = this.Consultations.First();
                this.ShowRetinaModule = false;
                this.ShowGlaucomaModule = true;
                this.LeftConsultation = new ConsultationVM()
                {
                    Main = this
                };
                this.RightConsultation = new ConsultationVM()
                {
                    Main = this
                };
                this.Refractions = new RefractionsVM()
                {
                    Main = this
                };
                this.Medication = new MedicationVM()
                {
                    Main = this
                };
                this.Files = new FilesVM()
                {
                    Main = this
                };
                this.History = new HistoryVM()
                {
                    Main = this
                };
            }
        }
    }
}
