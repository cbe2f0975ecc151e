/*
 * View model for a user administration screen that loads users and dignity sections through a user
 * repository and lets the view pick, create, edit, save or revert one user at a time. LoadData
 * must run first: it fills _allUsers and AllDignitiySections, which ApplyFilter, Select and Add
 * read. SelectedUser and _formMode are the shared state. Together they decide which panels the
 * view shows and whether DoSave adds the user to the repository before saving. Section assignments
 * are not stored on the user: Add and Remove create or remove entry entities in the same
 * repository, so one repository Save persists them with the user.
 */
namespace Belvinix.Client.Modules.UserModule.ViewModels
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    using Belvinix.Client.Modules.UserModule.ChildWindowService;
    using Belvinix.Common;
    using Belvinix.Common.Data.Entities;
    using Belvinix.Common.Enumerations;
    using Belvinix.Common.Interfaces.Entities;
    using Belvinix.Common.Interfaces.Repositories;
    using Belvinix.Common.ViewModel;

    using GalaSoft.MvvmLight.CommandWpf;

    #endregion

    /// <summary>
    /// Uses IsBusy, IsInDesignMode, ChildWindowService, Strings, OnPropertyChanged and
    /// SetNavigationInterceptRepository, which are not declared in this class and come from
    /// ViewModelBase.
    /// </summary>
    public class UserAdminVM : ViewModelBase
    {
        #region Variables

        /// <summary>
        /// Starts as Undefined. New() sets it to New, and Select sets New for a user with Id 0 and
        /// Edit otherwise. ShowTypePanel and DoSave read it, and nothing in this class resets it
        /// after a save.
        /// </summary>
        private FormModeType _formMode = FormModeType.Undefined;

        /// <summary>
        /// The list the view binds to, produced by ApplyFilter from _allUsers.
        /// </summary>
        private IEnumerable<IUser> _users;

        /// <summary>
        /// Full sorted user list from the last GetAllUsers call, kept so the deactivated filter can
        /// be toggled without reloading.
        /// </summary>
        private IEnumerable<IUser> _allUsers;

        private IEnumerable<GenderType> _genders;

        /// <summary>
        /// Every dignity section from the repository, sorted by Text, used as the pool that Select
        /// filters per user.
        /// </summary>
        private IEnumerable<IDignitySection> _allDignitySections;

        /// <summary>
        /// Sections currently linked to SelectedUser; Add and Remove change this collection in
        /// place so the view updates without a new assignment.
        /// </summary>
        private ObservableCollection<IDignitySection> _displayedDignitySections;

        private IEnumerable<GenderType> _allGenderTypes;

        private IUser _selectedUser;

        private bool _isAdministrator;

        private string _password1;

        private string _password2;

        private string _statisticPassword1;

        private string _statisticPassword2;

        private bool _doDisplayDeactivated;

        /// <summary>
        /// The three kind flags are independent booleans; nothing here clears the others when one
        /// is set, and Make reads all three.
        /// </summary>
        private bool _isUserOnly;

        private bool _isDoctor;

        private bool _isAssistant;

        /// <summary>
        /// Supplies users and sections and also tracks pending adds, removes and cancels until
        /// Save.
        /// </summary>
        private readonly IUserRepository _userRepository;

        private readonly IEntityFactory _entityFactory;

        private readonly IUserChildWindowService _userChildWindowService;

        private readonly ICacheRepository _cacheRepository;

        private RelayCommand<IUser> _selectCommand;

        private RelayCommand _saveCommand;

        private RelayCommand _revertCommand;

        private RelayCommand _newCommand;

        private RelayCommand<IDignitySection> _addCommand;

        private RelayCommand<IDignitySection> _removeCommand;

        private RelayCommand _changePasswordCommand;

        private RelayCommand _changeStatisticsPasswordCommand;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Stores the dependencies, fills both gender lists and creates every command; no data is
        /// loaded here, that is left to LoadData.
        /// </summary>
        public UserAdminVM(
            IUserRepository userRepository,
            IEntityFactory entityFactory,
            IUserChildWindowService userChildWindowService,
            ICacheRepository cacheRepository)
        {
            this._userRepository = userRepository;
            this._entityFactory = entityFactory;
            this._userChildWindowService = userChildWindowService;
            this._cacheRepository = cacheRepository;

            // Genders and AllGenderTypes get separate results of the same enumeration call, so
            // both hold the same GenderType values.
            this.Genders = Enumeration.GetAll<GenderType>();
            this.AllGenderTypes = Enumeration.GetAll<GenderType>();

            this.SelectCommand = new RelayCommand<IUser>(this.Select);
            this.NewCommand = new RelayCommand(this.New);
            this.SaveCommand = new RelayCommand(this.Save);
            this.RevertCommand = new RelayCommand(this.Revert);
            this.AddCommand = new RelayCommand<IDignitySection>(this.Add);
            this.RemoveCommand = new RelayCommand<IDignitySection>(this.Remove);
            this.ChangePasswordCommand = new RelayCommand(this.ChangePassword);
            this.ChangeStatisticsPasswordCommand = new RelayCommand(this.ChangeStatisticsPassword);
        }

        // For design time viewing
        public UserAdminVM()
        {
            // Outside design mode this constructor sets nothing, so repositories and commands stay
            // null; only the dependency-taking constructor gives a working instance.
            if (this.IsInDesignMode)
            {
                this._formMode = FormModeType.New;
                this.GenerateTestData();
            }
        }
        #endregion

        #region Properties
        public IEnumerable<IUser> Users
        {
            get
            {
                return this._users;
            }

            set
            {
                // Compares by reference, so assigning a freshly built list raises a notification
                // even when its contents are equal; ApplyFilter relies on this because it always
                // builds a new list.
                if (this._users == value)
                {
                    return;
                }

                this._users = value;
                this.OnPropertyChanged("Users");
            }
        }

        public IEnumerable<GenderType> Genders
        {
            get
            {
                return this._genders;
            }

            set
            {
                if (this._genders == value)
                {
                    return;
                }

                this._genders = value;
                this.OnPropertyChanged("Genders");
            }
        }

        /// <summary>
        /// The misspelled property name is used consistently in the notification string and by the
        /// methods below, so a rename must change both.
        /// </summary>
        public IEnumerable<IDignitySection> AllDignitiySections
        {
            get
            {
                return this._allDignitySections;
            }

            set
            {
                if (this._allDignitySections == value)
                {
                    return;
                }

                this._allDignitySections = value;
                this.OnPropertyChanged("AllDignitiySections");
            }
        }

        public ObservableCollection<IDignitySection> DisplayedDignitySections
        {
            get
            {
                return this._displayedDignitySections;
            }

            set
            {
                if (this._displayedDignitySections == value)
                {
                    return;
                }

                this._displayedDignitySections = value;
                this.OnPropertyChanged("DisplayedDignitySections");
            }
        }

        public IEnumerable<GenderType> AllGenderTypes
        {
            get
            {
                return this._allGenderTypes;
            }

            set
            {
                if (this._allGenderTypes == value)
                {
                    return;
                }

                this._allGenderTypes = value;
                this.OnPropertyChanged("AllGenderTypes");
            }
        }

        /// <summary>
        /// The attribute names Select with PassValueToMethod set, the same method SelectCommand
        /// runs with a user argument.
        /// </summary>
        [TriggerMethodAttribute("Select", PassValueToMethod = true)]
        public IUser SelectedUser
        {
            get
            {
                return this._selectedUser;
            }

            set
            {
                if (this._selectedUser == value)
                {
                    return;
                }

                this._selectedUser = value;

                // The Show properties are computed from SelectedUser and _formMode and have no
                // setters, so the notifications raised here are what refreshes them in the view.
                this.OnPropertyChanged("ShowDoctorPanel");
                this.OnPropertyChanged("ShowStaffPanel");
                this.OnPropertyChanged("ShowUserPanel");
                this.OnPropertyChanged("ShowTypePanel");
                this.OnPropertyChanged("ShowActionsPanel");
                this.OnPropertyChanged("SelectedUser");
            }
        }

        public bool IsAdministrator
        {
            get
            {
                return this._isAdministrator;
            }

            set
            {
                // Same change check as the other setters, written as an inequality test; the
                // notification is raised only when the value actually differs.
                if (this._isAdministrator != value)
                {
                    this._isAdministrator = value;
                    this.OnPropertyChanged("IsAdministrator");
                }
            }
        }

        public string Password1
        {
            get
            {
                return this._password1;
            }

            set
            {
                // Ordinal comparison, so only an exact character change raises a notification;
                // "abc" to "ABC" counts as a change.
                if (string.Equals(this._password1, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._password1 = value;
                this.OnPropertyChanged("Password1");
            }
        }

        public string Password2
        {
            get
            {
                return this._password2;
            }

            set
            {
                if (string.Equals(this._password2, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._password2 = value;
                this.OnPropertyChanged("Password2");
            }
        }

        public string StatisticPassword1
        {
            get
            {
                return this._statisticPassword1;
            }

            set
            {
                if (string.Equals(this._statisticPassword1, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._statisticPassword1 = value;
                this.OnPropertyChanged("StatisticPassword1");
            }
        }

        public string StatisticPassword2
        {
            get
            {
                return this._statisticPassword2;
            }

            set
            {
                if (string.Equals(this._statisticPassword2, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._statisticPassword2 = value;
                this.OnPropertyChanged("StatisticPassword2");
            }
        }

        /// <summary>
        /// The attribute names ApplyFilter, which swaps Users between the full list and the
        /// active-only list based on this flag.
        /// </summary>
        [TriggerMethodAttribute("ApplyFilter")]
        public bool DoDisplayDeactivated
        {
            get
            {
                return this._doDisplayDeactivated;
            }

            set
            {
                if (this._doDisplayDeactivated == value)
                {
                    return;
                }

                this._doDisplayDeactivated = value;
                this.OnPropertyChanged("DoDisplayDeactivated");
            }
        }

        /// <summary>
        /// The attribute names Make, which compares these kind flags against the type of
        /// SelectedUser.
        /// </summary>
        [TriggerMethodAttribute("Make")]
        public bool IsUserOnly
        {
            get
            {
                return this._isUserOnly;
            }

            set
            {
                if (this._isUserOnly == value)
                {
                    return;
                }

                this._isUserOnly = value;
                this.OnPropertyChanged("IsUserOnly");
            }
        }

        [TriggerMethodAttribute("Make")]
        public bool IsDoctor
        {
            get
            {
                return this._isDoctor;
            }

            set
            {
                if (this._isDoctor == value)
                {
                    return;
                }

                this._isDoctor = value;
                this.OnPropertyChanged("IsDoctor");
            }
        }

        [TriggerMethodAttribute("Make")]
        public bool IsAssistant
        {
            get
            {
                return this._isAssistant;
            }

            set
            {
                if (this._isAssistant == value)
                {
                    return;
                }

                this._isAssistant = value;
                this.OnPropertyChanged("IsAssistant");
            }
        }

        #region Derived Properties

        /// <summary>
        /// True only while a user is selected and that user implements IDoctor.
        /// </summary>
        public bool ShowDoctorPanel
        {
            get
            {
                return this.ShowUserPanel && this.SelectedUser is IDoctor;
            }
        }

        public bool ShowStaffPanel
        {
            get
            {
                return this.ShowUserPanel && this.SelectedUser is IStaff;
            }
        }

        /// <summary>
        /// The type choice is offered only while a new user is being created, never for an existing
        /// one.
        /// </summary>
        public bool ShowTypePanel
        {
            get
            {
                return this.ShowUserPanel && this._formMode == FormModeType.New;
            }
        }

        /// <summary>
        /// ShowUserPanel and ShowActionsPanel share the same condition, and the other panels build
        /// on ShowUserPanel.
        /// </summary>
        public bool ShowUserPanel
        {
            get
            {
                return this.SelectedUser != null;
            }
        }

        public bool ShowActionsPanel
        {
            get
            {
                return this.SelectedUser != null;
            }
        }
        #endregion
        #endregion

        #region Commands

        /// <summary>
        /// All command properties are assigned once in the constructor; their setters only notify
        /// on a new instance.
        /// </summary>
        public RelayCommand<IUser> SelectCommand
        {
            get
            {
                return this._selectCommand;
            }

            set
            {
                if (this._selectCommand == value)
                {
                    return;
                }

                this._selectCommand = value;
                this.OnPropertyChanged("SelectCommand");
            }
        }

        public RelayCommand SaveCommand
        {
            get
            {
                return this._saveCommand;
            }

            set
            {
                if (this._saveCommand == value)
                {
                    return;
                }

                this._saveCommand = value;
                this.OnPropertyChanged("SaveCommand");
            }
        }

        public RelayCommand RevertCommand
        {
            get
            {
                return this._revertCommand;
            }

            set
            {
                if (this._revertCommand == value)
                {
                    return;
                }

                this._revertCommand = value;
                this.OnPropertyChanged("RevertCommand");
            }
        }

        public RelayCommand NewCommand
        {
            get
            {
                return this._newCommand;
            }

            set
            {
                if (this._newCommand == value)
                {
                    return;
                }

                this._newCommand = value;
                this.OnPropertyChanged("NewCommand");
            }
        }

        public RelayCommand<IDignitySection> AddCommand
        {
            get
            {
                return this._addCommand;
            }

            set
            {
                if (this._addCommand == value)
                {
                    return;
                }

                this._addCommand = value;
                this.OnPropertyChanged("AddCommand");
            }
        }

        public RelayCommand<IDignitySection> RemoveCommand
        {
            get
            {
                return this._removeCommand;
            }

            set
            {
                if (this._removeCommand == value)
                {
                    return;
                }

                this._removeCommand = value;
                this.OnPropertyChanged("RemoveCommand");
            }
        }

        public RelayCommand ChangePasswordCommand
        {
            get
            {
                return this._changePasswordCommand;
            }

            set
            {
                if (this._changePasswordCommand == value)
                {
                    return;
                }

                this._changePasswordCommand = value;
                this.OnPropertyChanged("ChangePasswordCommand");
            }
        }

        public RelayCommand ChangeStatisticsPasswordCommand
        {
            get
            {
                return this._changeStatisticsPasswordCommand;
            }

            set
            {
                if (this._changeStatisticsPasswordCommand == value)
                {
                    return;
                }

                this._changeStatisticsPasswordCommand = value;
                this.OnPropertyChanged("ChangeStatisticsPasswordCommand");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Users are loaded before sections, and GetAllUsers sets IsBusy at the start; the finally
        /// block clears it even when a load throws. Errors are reported through the loading error
        /// window and are not rethrown.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                await this.GetAllUsers();
                await this.GetAllDignitiesAndSections();

                // Clears any earlier selection so every panel hides after a reload.
                this.SelectedUser = null;

                // Passes the user repository to the base class; this runs only after both loads
                // succeed.
                this.SetNavigationInterceptRepository(this._userRepository);
            }
            catch (Exception e)
            {
                this.ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        #region Selecting and Editing
        /// <summary>
        /// Replaces SelectedUser with a new entity only when the flags and the current type
        /// disagree, so repeated calls keep an entity of the right kind. If IsDoctor and
        /// IsAssistant are both true on a plain user, a doctor is made first. The assistant check
        /// then replaces it unless that doctor also implements IAssistant.
        /// </summary>
        private void Make()
        {
            if (this.IsDoctor && !(this.SelectedUser is IDoctorCh))
            {
                this.MakeDoctor();
            }

            if (this.IsAssistant && !(this.SelectedUser is IAssistant))
            {
                this.MakeAssistant();
            }

            if (this.IsUserOnly)
            {
                // A plain user that is not IStaff is left alone. Only an empty selection or a
                // staff entity is swapped for a new plain user.
                if (this.SelectedUser == null || this.SelectedUser is IStaff)
                {
                    this.MakeUser();
                }
            }
        }

        /// <summary>
        /// The factory entity is not added to the repository here; DoSave adds it only when
        /// _formMode is New.
        /// </summary>
        private void MakeUser()
        {
            this.SelectedUser = this._entityFactory.Create<IUser>();
        }

        private void MakeAssistant()
        {
            this.SelectedUser = this._entityFactory.Create<IAssistant>();
        }

        /// <summary>
        /// Ids of 0 and fresh Address entities give a new doctor its own address records instead of
        /// pointing at existing ones, matching the Id 0 rule that Select uses for new entities.
        /// </summary>
        private void MakeDoctor()
        {
            var doctor = this._entityFactory.Create<IDoctorCh>();
            doctor.AddressId = 0;
            doctor.BankAddressId = 0;

            doctor.Address = this._entityFactory.Create<IAddress>();
            doctor.BankAddress = this._entityFactory.Create<IAddress>();

            this.SelectedUser = doctor;
        }

        /// <summary>
        /// Sets IsBusy but never clears it; LoadData and DoSave clear it in their finally blocks.
        /// The query is deferred, so _allUsers is re-sorted by UserType.SortIndex, then Token, each
        /// time it is enumerated.
        /// </summary>
        private async Task GetAllUsers()
        {
            this.IsBusy = true;

            this._allUsers =
                from u in await this._userRepository.GetUsersForEdit()
                orderby u.UserType.SortIndex, u.Token
                select u;

            // The filter is applied right after loading, so Users reflects the current
            // DoDisplayDeactivated value.
            this.ApplyFilter();
        }

        private async Task GetAllDignitiesAndSections()
        {
            this.AllDignitiySections =
                (from x in await this._userRepository.GetDignitySectionsForEdit()
                 orderby x.Text
                 select x);
        }

        /// <summary>
        /// Requires _allUsers from GetAllUsers. With the flag set, Users receives the sorted query
        /// itself. Otherwise Users receives a materialised copy without inactive users, so 5 users
        /// with 2 inactive give a list of 3.
        /// </summary>
        private void ApplyFilter()
        {
            if (this.DoDisplayDeactivated)
            {
                this.Users = this._allUsers;
                return;
            }

            this.Users = (from x in this._allUsers where !x.IsInactive select x).ToList();
        }

        private void Select(IUser user)
        {
            // A null argument, for example from clearing the selection, leaves
            // DisplayedDignitySections and _formMode as they were.
            if (user == null)
            {
                return;
            }

            // Needs AllDignitiySections from LoadData. A section is shown when any of its entries
            // has a DoctorId equal to the user's Id: for user Id 7, a section with entries for
            // doctors 3 and 7 is included.
            this.DisplayedDignitySections = new ObservableCollection<IDignitySection>(from x in this.AllDignitiySections
                                                                                      where x.Entries.Any(y => y.DoctorId == user.Id)
                                                                                      select x);

            // Id 0 marks an entity that has not been saved yet.
            this._formMode = user.Id == 0 ? FormModeType.New : FormModeType.Edit;
        }

        /// <summary>
        /// Asks before discarding only when the current user has unsaved changes; answering no
        /// leaves the selection and repository untouched.
        /// </summary>
        private async void New()
        {
            if (this.SelectedUser != null && this.SelectedUser.IsChanged)
            {
                var result =
                    await
                    this.ChildWindowService.ShowYesNoWindowAsync(
                        Strings.UserAdminOverwriteWarning,
                        Strings.UserAdminOverwriteWarningMessage);

                if (result)
                {
                    // Cancel discards the pending repository changes of the old entity before a
                    // new one replaces it.
                    this._userRepository.Cancel();
                    // _formMode is set before SelectedUser changes, so the notifications raised by
                    // the SelectedUser setter report ShowTypePanel as visible.
                    this._formMode = FormModeType.New;
                    this.SelectedUser = null;
                    this.MakeUser();
                    // If IsUserOnly was already true the setter returns early and raises no
                    // notification.
                    this.IsUserOnly = true;
                }
            }
            else
            {
                this._formMode = FormModeType.New;
                this.SelectedUser = null;
                this.MakeUser();
                this.IsUserOnly = true;
            }
        }

        /// <summary>
        /// A confirmation is asked only when creating a new user; edits go straight to DoSave.
        /// DoSave is async void and not awaited, so this method returns as soon as that call
        /// reaches its first await.
        /// </summary>
        private async void Save()
        {
            if (this._formMode == FormModeType.New)
            {
                var result =
                    await
                    this.ChildWindowService.ShowYesNoWindowAsync(
                        Strings.UserAdminCreateWarning,
                        Strings.UserAdminCreateWarningMessage);

                if (!result)
                {
                    return;
                }
            }

            this.DoSave();
        }

        /// <summary>
        /// Checks in this order: a password is present, then entity validation, then the repository
        /// add for new users, then save. A failed check returns early and the finally block still
        /// clears IsBusy.
        /// </summary>
        private async void DoSave()
        {
            try
            {
                // Only null is rejected here; an empty string reaches Validate.
                if (this.SelectedUser.Password == null)
                {
                    this.ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.EmptyPasswordNotAllowed);
                    return;
                }

                this.IsBusy = true;

                if (!this.SelectedUser.Validate(this.ChildWindowService))
                {
                    return;
                }

                if (this._formMode == FormModeType.New)
                {
                    this._userRepository.Add(this.SelectedUser);
                }

                await this._userRepository.Save();

                // Reloading sets IsBusy again and rebuilds Users so the saved user appears with
                // the current filter and sort.
                await this.GetAllUsers();

                this.SelectedUser = null;
                // The cache is refreshed only after the save and the reload have both succeeded.
                await this._cacheRepository.UpdateCache();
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

        /// <summary>
        /// Only a changed user prompts; Cancel discards pending repository changes while
        /// SelectedUser stays selected.
        /// </summary>
        private async void Revert()
        {
            if (this.SelectedUser.IsChanged)
            {
                var result = await this.ChildWindowService.ShowResetYesNoWindowAsync();

                if (result)
                {
                    this._userRepository.Cancel();
                }
            }
        }

        private void ChangePassword()
        {
            // A user with Id 0 is reported to the password window as new.
            this.ShowPasswordWindow(false, this.SelectedUser.Id == 0);
        }

        private void ChangeStatisticsPassword()
        {
            this.ShowPasswordWindow(true, this.SelectedUser.Id == 0);
        }

        /// <summary>
        /// Opens the password window for the selected user and waits for its text. An empty or
        /// whitespace result means no password was entered, and nothing changes.
        /// </summary>
        private async void ShowPasswordWindow(bool isStatistics, bool isNewUser)
        {
            var result = await this._userChildWindowService.ShowPasswordWindow(this.SelectedUser.Id, isStatistics, isNewUser);

            if (string.IsNullOrWhiteSpace(result))
            {
                return;
            }

            // Only a doctor has a statistics password
            if (isStatistics && this.SelectedUser is IDoctor)
            {
                ((IDoctor)this.SelectedUser).StatisticsPassword = result;
            }

            // Otherwise set the login password
            else
            {
                this.SelectedUser.Password = result;
            }
        }

        /// <summary>
        /// Refuses a null section and refuses a section that already has an entry for this user or
        /// whose Text is already displayed. Otherwise it shows the section and registers a new link
        /// entry with the repository, which stores it on the next Save.
        /// </summary>
        private void Add(IDignitySection ds)
        {
            if (ds == null)
            {
                this.ChildWindowService.ShowErrorWindow(this.Strings.SelectSomething, this.Strings.SelectSomething);
                return;
            }

            // The collection is null until Select or GenerateTestData creates it, so adding before
            // selecting starts an empty one.
            if (this.DisplayedDignitySections == null)
            {
                this.DisplayedDignitySections = new ObservableCollection<IDignitySection>();
            }

            if (ds.Entries.Any(x => x.DoctorId == this.SelectedUser.Id)
              || this.DisplayedDignitySections.Any(y => y.Text == ds.Text))
            {
                this.ChildWindowService.ShowErrorWindow(this.Strings.AlreadyThere, this.Strings.AlreadyThere);
                return;
            }

            this.DisplayedDignitySections.Add(ds);

            var newEntry = this._entityFactory.Create<IDoctorDignitySectionEntry>();
            newEntry.DignitySectionId = ds.Id;
            // For an unsaved user the Id is 0, so the entry is created with DoctorId 0.
            newEntry.DoctorId = this.SelectedUser.Id;

            this._userRepository.Add(newEntry);
        }

        /// <summary>
        /// Removes the section from the display. It then removes from the repository the first
        /// entry that links the section to this user's Id, if there is one.
        /// </summary>
        private void Remove(IDignitySection ds)
        {
            this.DisplayedDignitySections.Remove(ds);

            var entry = ds.Entries.FirstOrDefault(x => x.DoctorId == this.SelectedUser.Id);
            if (entry != null)
            {
                this._userRepository.Remove(entry);
            }
        }
        #endregion
        #endregion

        #region Debug
        /// <summary>
        /// Builds three doctors with accounting data and dignity sections. It shows the first
        /// doctor's sections and selects the first user so the designer renders the doctor panels.
        /// </summary>
        private void GenerateTestData()
        {
            this.Users =
                new TestData.Builders.DoctorBuilder().WithAccounting().WithDignitySections().Get(3).ToList();

            this.DisplayedDignitySections =
                new ObservableCollection<IDignitySection>(
                    this.Users.OfType<Doctor>().First().DignitySections.Select(c => c.DignitySection));

            this.SelectedUser = this.Users.First();

            this.IsDoctor = true;

            this.AllGenderTypes = Enumeration.GetAll<GenderType>();
        }
        #endregion
    }
}
