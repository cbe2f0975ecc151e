using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.ViewModel;
using TestData.Builders;

namespace Belvinix.Client.Modules.UserModule.ViewModels
{
	public class TodoDetailVM : ViewModelBase
	{
		#region Properties

		private ITodo _todo;

		public ITodo Todo
		{
			get { return _todo; }
			set
			{
				// Interface-typed values compare by reference here, so reassigning the same
				// instance raises no PropertyChanged.
				if (_todo == value) return;
				_todo = value;
				OnPropertyChanged("Todo");
			}
		}


		private IEnumerable<IUser> _users;

		public IEnumerable<IUser> Users
		{
			get { return _users; }
			set
			{
				if (_users == value) return;
				_users = value;
				OnPropertyChanged("Users");
			}
		}


		private ILanguageService _languageService;

		public ILanguageService LanguageService
		{
			get { return _languageService; }
			// The setter is private, so only the constructors and the design-time data can replace
			// the language service.
			private set
			{
				if (_languageService == value) return;
				_languageService = value;
				OnPropertyChanged("LanguageService");
			}
		}

		#endregion

		#region Fields

		private readonly IUserRepository _userRepository;
		private readonly IAuthService _authService;
		private readonly IEntityFactory _entityFactory;
		private readonly IPatientChildWindowService _patientChildWindowService;

		private RelayCommand _searchPatientCommand;

		/// <summary>
		/// Gets or sets the search patient command.
		/// </summary>
		/// <value>
		/// The search patient command.
		/// </value>
		public RelayCommand SearchPatientCommand
		{
			get { return _searchPatientCommand; }
			set
			{
				if (_searchPatientCommand == value) return;
				_searchPatientCommand = value;
				OnPropertyChanged("SearchPatientCommand");
			}
		}

		private RelayCommand _clearPatientCommand;

		/// <summary>
		///     Gets or sets the ClearPatientCommand RelayCommand
		/// </summary>
		public RelayCommand ClearPatientCommand
		{
			get { return _clearPatientCommand; }
			set
			{
				if (_clearPatientCommand == value) return;
				_clearPatientCommand = value;
				OnPropertyChanged("ClearPatientCommand");
			}
		}

		private RelayCommand _saveCommand;

		/// <summary>
		///     Gets or sets the SaveCommand RelayCommand
		/// </summary>
		public RelayCommand SaveCommand
		{
			get { return _saveCommand; }
			set
			{
				if (_saveCommand == value) return;
				_saveCommand = value;
				OnPropertyChanged("SaveCommand");
			}
		}

		private RelayCommand _cancelCommand;

		/// <summary>
		///     Gets or sets the CancelCommand RelayCommand
		/// </summary>
		public RelayCommand CancelCommand
		{
			get { return _cancelCommand; }
			set
			{
				if (_cancelCommand == value) return;
				_cancelCommand = value;
				OnPropertyChanged("CancelCommand");
			}
		}

		/// <summary>
		/// In New mode this stays 0, and LoadTodo ignores it because it creates a fresh entity
		/// instead of fetching by id.
		/// </summary>
		private readonly int _todoId;
		private readonly FormModeType _formMode;

		#endregion

		#region Constructors

		/// <summary>
		///     Create Mode
		/// </summary>
		/// <param name="userRepository">The user repository.</param>
		/// <param name="authService">The authentication service.</param>
		/// <param name="entityFactory">The entity factory.</param>
		/// <param name="patientChildWindowService">The patient child window service.</param>
		/// <param name="languageService">The language service.</param>
		public TodoDetailVM(IUserRepository userRepository,
			IAuthService authService, IEntityFactory entityFactory, IPatientChildWindowService patientChildWindowService,
			ILanguageService languageService)
		{
			_userRepository = userRepository;
			_authService = authService;
			_entityFactory = entityFactory;
			_patientChildWindowService = patientChildWindowService;

			LanguageService = languageService;

			SearchPatientCommand = new RelayCommand(SearchPatient);
			ClearPatientCommand = new RelayCommand(ClearPatient);

			SaveCommand = new RelayCommand(Save);
			CancelCommand = new RelayCommand(Cancel);

			// The edit constructor runs this body first and then overwrites the mode with Edit.
			_formMode = FormModeType.New;
		}

		/// <summary>
		/// Edit Mode
		/// </summary>
		/// <param name="todoId">The todo identifier.</param>
		/// <param name="userRepository">The user repository.</param>
		/// <param name="authService">The authentication service.</param>
		/// <param name="entityFactory">The entity factory.</param>
		/// <param name="patientChildWindowService">The patient child window service.</param>
		/// <param name="languageService">The language service.</param>
		public TodoDetailVM(int todoId, IUserRepository userRepository,
			IAuthService authService, IEntityFactory entityFactory, IPatientChildWindowService patientChildWindowService,
			ILanguageService languageService)
			: this(userRepository, authService, entityFactory, patientChildWindowService, languageService)
		{
			_formMode = FormModeType.Edit;
			_todoId = todoId;
		}


		/// <summary>
		/// Test Data Constructor
		/// </summary>
		public TodoDetailVM()
		{
			if (!IsInDesignMode) return;
			GenerateTestData();
		}

		#endregion

		#region Externally Raised Actions

		public override async Task LoadData()
		{
			IsBusy = true;
			await LoadTodo(_todoId);
			await LoadUsers();
			IsBusy = false;
		}

		#endregion

		#region Methods

		private async Task LoadTodo(int id)
		{
			if (_formMode == FormModeType.New)
			{
				Todo = _entityFactory.Create<ITodo>();
				Todo.Date = DateTime.Today;
			}
			else
			{
				Todo = await _userRepository.GetTodoForEdit(id);
			}
		}

		private async Task LoadUsers()
		{
			Users = await _userRepository.GetAllActive<IUser>();

			if (_formMode == FormModeType.New)
			{
				// If the signed-in user is not among the active users, CreatorId is left at
				// whatever the factory set.
				var user = Users.FirstOrDefault(u => u.Id == _authService.AuthenticatedUser.Id);
				if (user == null) return;
				Todo.CreatorId = user.Id;
			}
		}

		#region RelayCommand Actions

		/// <summary>
		/// RelayCommand takes a plain Action, so this is async void and must catch its own
		/// exceptions, since none can reach the caller.
		/// </summary>
		private async void SearchPatient()
		{
			try
			{
				int? patientId = await _patientChildWindowService.ShowPatientSearch();
				if (!patientId.HasValue) return;
				// The patient is fetched before either field is written, so a failed lookup leaves
				// both PatientId and Patient as they were.
				var patient = await _userRepository.Get<IPatient>(patientId.Value);
				Todo.PatientId = patientId;
				Todo.Patient = patient;
			}
			catch (Exception ex)
			{
				ChildWindowService.ShowLoadingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
			}
		}

		private void ClearPatient()
		{
			// The id and the navigation property are cleared together so they never point to
			// different patients.
			Todo.PatientId = null;
			Todo.Patient = null;
		}

		private void Cancel()
		{
			_userRepository.Cancel();
			// False tells the listener the form closed without saving, unlike the true raised by
			// Save.
			OnCloseRequested(false);
		}

		private async void Save()
		{
			try
			{
				// If validation fails, nothing is added or saved and the form stays open.
				if (!Todo.Validate(ChildWindowService))
				{
					ChildWindowService.ShowGenericValidationError();
					return;
				}

				if(_formMode == FormModeType.New)
				_userRepository.Add(Todo);

				await _userRepository.Save();

				// Close is requested only after the save completes, so on any exception the form
				// stays open and the error window is shown instead.
				OnCloseRequested(true);
			}
			catch (Exception ex)
			{
				ChildWindowService.ShowSavingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
			}
		}

		#endregion RelayCommand Actions

		/// <summary>
		/// Generates the test data.
		/// </summary>
		private void GenerateTestData()
		{
			Todo = new TodoBuilder().Get();

			var lang = new LanguageService();
			lang.ChangeLanguage(new CultureInfo("de-CH"));

			LanguageService = lang;

			Users = new DoctorBuilder().Get(5);
		}

		#endregion

	}
}
