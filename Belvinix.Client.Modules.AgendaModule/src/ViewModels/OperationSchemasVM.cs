/*
 * Backs an editing screen for operation planning schemas. LoadData fills the list of active
 * doctors, picks the signed-in user among them, loads that doctor's schemas and selects the first.
 * The Save, Reset and NewSchema commands all work on the one agenda repository, so edits to a
 * loaded schema stay pending there until Save writes them or Reset cancels them. NewSchema puts a
 * fresh factory-made schema in the selection and sets the form mode, and Save reads that mode to
 * add the schema before saving. The parameterless constructor fills the same properties from test
 * builders instead.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Async;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

#endregion

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
	public class OperationSchemasVM : ViewModelBase
	{
		#region Fields and Properties

		private IEnumerable<IDoctor> _doctors;
		public IEnumerable<IDoctor> Doctors {
			get { return _doctors; }
			set {
				// Each setter compares by reference and raises PropertyChanged only when a
				// different instance is assigned, so assigning the same collection again does not
				// refresh bindings.
				if (_doctors == value) {
					return;
				}

				_doctors = value;
				OnPropertyChanged(() => Doctors);
			}
		}

		private IEnumerable<DayOfWeekType> _dayOfWeekTypes;
		public IEnumerable<DayOfWeekType> DayOfWeekTypes {
			get { return _dayOfWeekTypes; }
			set {
				if (_dayOfWeekTypes == value) {
					return;
				}

				_dayOfWeekTypes = value;
				OnPropertyChanged(() => DayOfWeekTypes);
			}
		}

		private IDoctor _selectedDoctor;
		public IDoctor SelectedDoctor {
			get { return _selectedDoctor; }
			set {
				if (_selectedDoctor == value) {
					return;
				}

				_selectedDoctor = value;
				OnPropertyChanged(() => SelectedDoctor);
			}
		}

		private IOperationPlanningSchema _selectedOperationPlanningSchema;
		public IOperationPlanningSchema SelectedOperationPlanningSchema {
			get { return _selectedOperationPlanningSchema; }
			set {
				if (_selectedOperationPlanningSchema == value) {
					return;
				}

				_selectedOperationPlanningSchema = value;
				OnPropertyChanged(() => SelectedOperationPlanningSchema);
			}
		}

		private IEnumerable<IOperationPlanningSchema> _schemas;
		public IEnumerable<IOperationPlanningSchema> OperationSchemas {
			get { return _schemas; }
			set {
				if (_schemas == value) {
					return;
				}

				_schemas = value;
				OnPropertyChanged(() => OperationSchemas);
			}
		}

		private ILanguageService _languageService;
		public ILanguageService LanguageService
		{
		    get { return _languageService; }
		    private set
		    {
		        if (_languageService == value) {
		            return;
		        }

		        _languageService = value;
		        OnPropertyChanged(() => LanguageService);
		    }
		}

		private readonly ICacheRepository _cacheRepository;
		private readonly IAgendaRepository _agendaRepository;
		private readonly IAuthService _authService;

		private AsyncRelayCommand _saveCommand;
		public AsyncRelayCommand SaveCommand
		{
		    get { return _saveCommand; }
		    set
		    {
		        if (_saveCommand == value) {
		            return;
		        }

		        _saveCommand = value;
		        OnPropertyChanged(() => SaveCommand);
		    }
		}

		private AsyncRelayCommand _resetCommand;
		public AsyncRelayCommand ResetCommand
		{
		    get { return _resetCommand; }
		    set
		    {
		        if (_resetCommand == value) {
		            return;
		        }

		        _resetCommand = value;
		        OnPropertyChanged(() => ResetCommand);
		    }
		}

		private AsyncRelayCommand _newSchemaCommand;
		public AsyncRelayCommand NewSchemaCommand
		{
		    get { return _newSchemaCommand; }
		    set
		    {
		        if (_newSchemaCommand == value) {
		            return;
		        }

		        _newSchemaCommand = value;
		        OnPropertyChanged(() => NewSchemaCommand);
		    }
		}

		/// <summary>
		/// Set to New only by NewSchema, and back to Edit by Save once the schema is added. Save
		/// reads it to decide whether the selected schema must be added to the repository.
		/// </summary>
		private FormModeType _formMode;

		#endregion

		#region Constructor

		[Inject]
		public OperationSchemasVM(ICacheRepository cacheRepository, IAgendaRepository agendaRepository,
			ILanguageService languageService, IAuthService authService)
		{
			_cacheRepository = cacheRepository;
			_agendaRepository = agendaRepository;
			_authService = authService;

			LanguageService = languageService;
			
			SaveCommand = new AsyncRelayCommand(Save);
			ResetCommand = new AsyncRelayCommand(Reset);
		    NewSchemaCommand = new AsyncRelayCommand(NewSchema);

            // The weekday choices are every DayOfWeekType value and do not depend on loaded data.
            DayOfWeekTypes = Enumeration.GetAll<DayOfWeekType>();
		}

        /// <summary>
        /// Design-time constructor: no repositories, services or commands are set here, so only the
        /// properties filled by GenerateTestData hold values.
        /// </summary>
        public OperationSchemasVM()
        {
            GenerateTestData();
        }

		#endregion

		#region Data Loading

		public override async Task LoadData()
		{
			try {
				// Inactive doctors are left out; the Where query is not materialized, so it runs
				// again each time Doctors is enumerated.
				Doctors = _cacheRepository.AllUsers.OfType<IDoctor>().Where(d => !d.IsInactive);
				// Single throws unless exactly one active doctor has the authenticated user's Id,
				// for instance when the user is not a doctor or is inactive; the catch below then
				// shows a loading error and the schemas stay unloaded.
				SelectedDoctor = Doctors.Single(d => d.Id == _authService.AuthenticatedUser.Id);
				OperationSchemas = await _agendaRepository.GetOperationSchemataForUser(SelectedDoctor.Id);
				// An empty schema list leaves the selection null.
				SelectedOperationPlanningSchema = OperationSchemas.FirstOrDefault();
			}
			catch (Exception exc) {
				await ChildWindowService.ShowLoadingErrorWindowAsync(exc);
			}
			finally {
				IsBusy = false;
			}
		}

		#endregion

		#region Save and Reset

		public async Task Save()
		{
			IsBusy = true;

			try {
				// If Add throws, the mode stays New and the next Save tries the add again; if only
				// the repository Save fails, the mode is already Edit.
				if (_formMode == FormModeType.New) {
					_agendaRepository.Add(SelectedOperationPlanningSchema);
					// Once added, the schema is tracked like the others and is not added again.
					_formMode = FormModeType.Edit;
				}

				await _agendaRepository.Save();
			}
			catch (Exception exc) {
				await ChildWindowService.ShowSavingErrorWindowAsync(exc);
			}
			finally {
				IsBusy = false;
			}
		}

        private async Task NewSchema()
        {
            // With pending changes the user is asked first; answering no leaves the current schema
            // and form mode untouched.
            if (_agendaRepository.HasChanges()) {
                var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.SaveChanges, Strings.SaveChangesMessage);

                if (result) {
                    await _agendaRepository.Save();
                    // The recursive call checks HasChanges again, so the blank schema is created
                    // only once the repository reports nothing pending.
                    await NewSchema();
                }
            }
            else {
                // The new schema is only selected, not added to OperationSchemas or the
                // repository; Save adds it because the mode is New.
                SelectedOperationPlanningSchema = BelvinixInject.Get<IEntityFactory>().Create<IOperationPlanningSchema>();
                _formMode = FormModeType.New;
            }
        }

		private async Task Reset()
		{
			// The repository is left as it is unless the user confirms.
			var result = await ChildWindowService.ShowResetYesNoWindowAsync();

			if (result) {
				_agendaRepository.Cancel();
			}
		}

		#endregion

		#region Designtime Data

		/// <summary>
		/// Builds five schemas and five doctors and selects the first of each, so bound views show
		/// sample content.
		/// </summary>
		private void GenerateTestData()
		{
            DayOfWeekTypes = Enumeration.GetAll<DayOfWeekType>();
            OperationSchemas = new OperationPlanningSchemaBuilder().Get(5);
            SelectedOperationPlanningSchema = OperationSchemas.FirstOrDefault();

		    Doctors = new DoctorBuilder().Get(5);
		    SelectedDoctor = Doctors.First();
		}

	    #endregion
	}
}
