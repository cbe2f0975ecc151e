/*
 * Backs a settings screen for text autocomplete entries, each a shortcut plus its text, and for
 * the staff linked to each entry. LoadData fetches the active staff and then every autocomplete
 * into _allAutocompletes. DoFilter builds the bound Autocompletes collection from that list, using
 * a remembered search pattern and the ShowOnlyMine flag. Adding or removing entries and
 * associations changes the in-memory objects and the consultation repository together. The
 * repository holds those changes until Save writes them or Reset cancels them and reloads. A
 * parameterless constructor fills only the display properties with generated sample data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using GalaSoft.MvvmLight.Command;
using FizzWare.NBuilder;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class AutocompleteSettingsVM : ViewModelBase
    {
        #region Fields

        ObservableCollection<ITextAutocomplete> autocompletes;
        IEnumerable<IStaff> staffMembers;
        IStaff staffMember;
        bool showOnlyMine;
        ITextAutocomplete currentAutocomplete;
        readonly IConsultationRepository _consultationRepository;
        readonly IUserRepository _userRepository;
        readonly IEntityFactory _entityFactory;
        readonly IAuthService _authService;
        RelayCommand saveCommand;
        RelayCommand resetCommand;
        RelayCommand addCommand;
        RelayCommand<ITextAutocomplete> removeCommand;
        RelayCommand<ITextAutocompleteAssociation> removeAssociationCommand;
        RelayCommand addAssociationCommand;
        RelayCommand<string> filterCommand;
        /// <summary>
        /// Every autocomplete from the last load, minus any removed here. DoFilter builds the
        /// visible Autocompletes as a filtered, sorted copy of it.
        /// </summary>
        IEnumerable<ITextAutocomplete> _allAutocompletes;

        #endregion // Fields

        #region Properties

        /// <summary>
        /// Gets or sets the autocompletes.
        /// </summary>
        /// <value>The autocompletes.</value>
        public ObservableCollection<ITextAutocomplete> Autocompletes
        {
            get
            {
                return autocompletes;
            }
            set
            {
                if (autocompletes == value)
                    return;

                autocompletes = value;
                OnPropertyChanged("Autocompletes");
            }
        }

        /// <summary>
        /// Gets or sets the staff members.
        /// </summary>
        /// <value>The staff members.</value>
        public IEnumerable<IStaff> StaffMembers
        {
            get
            {
                return staffMembers;
            }
            set
            {
                if (staffMembers == value)
                    return;

                staffMembers = value;
                OnPropertyChanged("StaffMembers");
            }
        }

        /// <summary>
        /// Gets or sets the staff member.
        /// </summary>
        /// <value>The staff member.</value>
        public IStaff StaffMember
        {
            get
            {
                return staffMember;
            }
            set
            {
                if (staffMember == value)
                    return;

                staffMember = value;
                OnPropertyChanged("StaffMember");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance shows only mine.
        /// </summary>
        /// <value><c>true</c> if this instance shows only mine; otherwise, <c>false</c>.</value>
        [TriggerMethod("FilterTrigger", PassValueToMethod = false)]
        public bool ShowOnlyMine
        {
            get
            {
                return showOnlyMine;
            }
            // The TriggerMethod attribute names FilterTrigger, which reruns DoFilter with the
            // stored pattern. Setting the same value returns before any notification is raised.
            set
            {
                if (showOnlyMine == value)
                    return;

                showOnlyMine = value;
                OnPropertyChanged("ShowOnlyMine");
            }
        }

        /// <summary>
        /// Gets or sets the current autocomplete.
        /// </summary>
        /// <value>The current autocomplete.</value>
        public ITextAutocomplete CurrentAutocomplete
        {
            get
            {
                return currentAutocomplete;
            }
            set
            {
                if (currentAutocomplete == value)
                    return;

                currentAutocomplete = value;
                OnPropertyChanged("CurrentAutocomplete");
            }
        }

        /// <summary>
        /// Gets or sets the save command.
        /// </summary>
        /// <value>The save command.</value>
        public RelayCommand SaveCommand
        {
            get
            {
                return saveCommand;
            }
            set
            {
                if (saveCommand == value)
                    return;

                saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        /// <summary>
        /// Gets or sets the reset command.
        /// </summary>
        /// <value>The reset command.</value>
        public RelayCommand ResetCommand
        {
            get
            {
                return resetCommand;
            }
            set
            {
                if (resetCommand == value)
                    return;

                resetCommand = value;
                OnPropertyChanged("ResetCommand");
            }
        }


        /// <summary>
        /// Gets or sets the add command.
        /// </summary>
        /// <value>The add command.</value>
        public RelayCommand AddCommand
        {
            get
            {
                return addCommand;
            }
            set
            {
                if (addCommand == value)
                    return;

                addCommand = value;
                OnPropertyChanged("AddCommand");
            }
        }

        /// <summary>
        /// Gets or sets the remove command.
        /// </summary>
        /// <value>The remove command.</value>
        public RelayCommand<ITextAutocomplete> RemoveCommand
        {
            get
            {
                return removeCommand;
            }
            set
            {
                if (removeCommand == value)
                    return;

                removeCommand = value;
                OnPropertyChanged("RemoveCommand");
            }
        }

        /// <summary>
        /// Gets or sets the remove association command.
        /// </summary>
        /// <value>The remove association command.</value>
        public RelayCommand<ITextAutocompleteAssociation> RemoveAssociationCommand
        {
            get
            {
                return removeAssociationCommand;
            }
            set
            {
                if (removeAssociationCommand == value)
                    return;

                removeAssociationCommand = value;
                OnPropertyChanged("RemoveAssociationCommand");
            }
        }

        /// <summary>
        /// Gets or sets the add association command.
        /// </summary>
        /// <value>The add association command.</value>
        public RelayCommand AddAssociationCommand
        {
            get
            {
                return addAssociationCommand;
            }
            set
            {
                if (addAssociationCommand == value)
                    return;

                addAssociationCommand = value;
                OnPropertyChanged("AddAssociationCommand");
            }
        }

        /// <summary>
        /// Gets or sets the filter command.
        /// </summary>
        /// <value>The filter command.</value>
        public RelayCommand<string> FilterCommand
        {
            get
            {
                return filterCommand;
            }
            set
            {
                if (filterCommand == value)
                    return;

                filterCommand = value;
                OnPropertyChanged("FilterCommand");
            }
        }

        #endregion // Properties

        #region Construction

        public AutocompleteSettingsVM(IConsultationRepository consultationRepository,
		                              IUserRepository userRepository,
		                              IEntityFactory entityFactory,
		                              IAuthService authService)
        {
             _consultationRepository = consultationRepository;
            _userRepository = userRepository;
            _entityFactory = entityFactory;
            _authService = authService;

            // Commands are created only in this constructor, so the designer constructor leaves
            // every command null.
            SaveCommand = new RelayCommand(Save);
            ResetCommand = new RelayCommand(Reset);

            AddCommand = new RelayCommand(Add);
            RemoveCommand = new RelayCommand<ITextAutocomplete>(Remove);

            RemoveAssociationCommand = new RelayCommand<ITextAutocompleteAssociation>(RemoveAssociation);
            AddAssociationCommand = new RelayCommand(AddAssociation);
            FilterCommand = new RelayCommand<string>(DoFilter);
        }

        // for designer
        public AutocompleteSettingsVM()
        {
            // No repository, factory or auth service is set on this path, so only the display
            // properties are usable. Loading, saving and filtering need the other constructor.
            GenerateTestData();
        }

        #endregion // Construction

        #region Methods

        public override async Task LoadData()
        {
            // IsBusy stays true through the staff load and the autocomplete load. The finally
            // blocks in GetStaffMembers and GetAutocompletes clear it.
            IsBusy = true;

            SetNavigationInterceptRepository(_consultationRepository);
            await GetStaffMembers();
        }

        /// <summary>
        /// Gets the autocompletes.
        /// </summary>
        /// <returns></returns>
        async Task GetAutocompletes()
        {
            try
            {
                _allAutocompletes = await _consultationRepository.GetAllAutocompletes();

                // DoFilter is also called directly because, when ShowOnlyMine is already true, the
                // setter returns without raising any notification. Reloading always switches the
                // view back to the signed-in user's entries.
                ShowOnlyMine = true;
                DoFilter();
            }
            catch (Exception ex)
            {
                // Errors are handled here, so a failed autocomplete load never reaches the catch
                // in GetStaffMembers.
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Gets the staff members.
        /// </summary>
        /// <returns></returns>
        async Task GetStaffMembers()
        {
            try
            {
                var staffs = await _userRepository.GetAllActive<IStaff>();

                // The users returned here are not assigned to anything. The call is only awaited
                // before the staff list is set.
                await _consultationRepository.GetAll<IUser>();

                // ToList takes a snapshot of the fetched staff. OrderBy over it is lazy, so the
                // sort by Token runs each time the bound list is enumerated.
                StaffMembers = staffs.ToList().OrderBy(x => x.Token);
                // Autocompletes are loaded only after the staff fetch succeeds. A failure above
                // goes straight to the error window and skips this load.
                await GetAutocompletes();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

		/// <summary>
		/// Saves this instance.
		/// </summary>
		async void Save()
		{
            // Only the selected entry is validated, and only when one is selected. A failed check
            // returns before IsBusy is raised, so nothing is saved.
            if (CurrentAutocomplete != null && !CurrentAutocomplete.Validate(ChildWindowService))
                return;

            try
			{
                IsBusy = true;
				await _consultationRepository.Save();

                // The signed-in user's own shortcuts, as stored, become the active entries, also
                // those the filter hides.
                AutocompleteHelper.Entries = (await _consultationRepository.GetAutocompletesForUser(_authService.AuthenticatedUser.Id)).ToList();
            }
			catch (Exception ex)
			{
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
			finally
			{
                IsBusy = false;
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        async void Reset()
        {
            // Reset does not raise IsBusy, though GetAutocompletes clears it. The reload turns
            // ShowOnlyMine back on and keeps the last search pattern.
            _consultationRepository.Cancel();
            await GetAutocompletes();
        }

        /// <summary>
        /// Adds this instance.
        /// </summary>
        void Add()
        {
            // The new entity becomes the selection and is added to the visible list and the
            // repository, but not to _allAutocompletes. Any DoFilter run before the next reload
            // therefore rebuilds Autocompletes without it.
            CurrentAutocomplete = _entityFactory.Create<ITextAutocomplete>();
            Autocompletes.Add(CurrentAutocomplete);

            _consultationRepository.Add(CurrentAutocomplete);
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        async void Remove(ITextAutocomplete item)
        {
            // A null item throws before the try block, so this exception is not turned into an
            // error window.
            if (item == null)
                throw new ArgumentNullException("item");

            try
            {
                // Nothing is changed unless the user confirms the deletion.
                var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDeleteAutocomplete, Strings.ReallyDeleteAutocompleteMessage);
                if (!result)
                    return;

                Autocompletes.Remove(item);
                // The full list is rebuilt without the item so that later filtering cannot bring
                // it back. On interface types != compares references, so only this exact object is
                // dropped.
                _allAutocompletes = _allAutocompletes.Where(a => a != item).ToList();
                _consultationRepository.Remove(item);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
        }

        /// <summary>
        /// Removes the association.
        /// </summary>
        /// <param name="association">The association.</param>
        void RemoveAssociation(ITextAutocompleteAssociation association)
        {
            if (association == null)
                throw new ArgumentNullException("association");

            // An association not linked to any autocomplete is ignored without a message. The same
            // happens when no entry is selected.
            if (association.TextAutocomplete == null || CurrentAutocomplete == null)
                return;

            // The association is dropped from the repository and from the selected entry's own
            // collection, keeping both in step.
            _consultationRepository.Remove(association);
            CurrentAutocomplete.RemoveAssociation(association);
        }

        /// <summary>
        /// Adds the association.
        /// </summary>
        void AddAssociation()
        {
            if (StaffMember == null || CurrentAutocomplete == null)
                return;

            // Each staff member may be linked to an entry at most once, matched by UserId.
            // Example: adding a member whose Id already appears in Associations shows an error
            // window and creates nothing.
            if (CurrentAutocomplete.Associations.Any(x => x.UserId == StaffMember.Id))
            {
                ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.StaffAlreadyAdded);
                return;
            }

            var association = _entityFactory.Create<ITextAutocompleteAssociation>();
            // Both the object references and their Id values are copied from the same StaffMember
            // and CurrentAutocomplete.
            association.User = StaffMember;
            association.UserId = StaffMember.Id;
            association.TextAutocomplete = CurrentAutocomplete;
            association.TextAutocompleteId = CurrentAutocomplete.Id;
            _consultationRepository.Add(association);

            // The association goes into the repository first and is then attached to the selected
            // entry, mirroring the order in RemoveAssociation.
            CurrentAutocomplete.AddAssociation(association);
        }

        /// <summary>
        /// Passes no argument, so DoFilter gets a null pattern and keeps the last search text.
        /// </summary>
        protected void FilterTrigger()
        {
            DoFilter();
        }

        /// <summary>
        /// Last search text. It starts empty, so the first filter matches every entry by text.
        /// </summary>
        string _pattern = "";

        protected void DoFilter(string pattern = null)
        {
            // Before the first load there is nothing to filter, so the visible list is left as it
            // is.
            if (_allAutocompletes == null)
                return;

            // Null keeps the previous pattern, while an empty string clears it.
            if (pattern != null)
                _pattern = pattern;

            // Whitespace-only text counts as no pattern. Example: "  " keeps every entry, limited
            // only by ShowOnlyMine.
            var hasPattern = !string.IsNullOrWhiteSpace(_pattern);

            var authId = _authService.AuthenticatedUser.Id;

            var lowerPattern = (_pattern ?? "").ToLower();

            // Matching is a case-insensitive substring test on Shortcut or Text. Example: pattern
            // "Ab" becomes "ab", so shortcut "TAB", lowered to "tab", matches. With ShowOnlyMine
            // set, an entry stays only if one of its associations carries the signed-in user's Id.
            // The results are sorted by Shortcut.
            var filtered = from ac in _allAutocompletes
                                     where (hasPattern && (ac.Shortcut.ToLower().Contains(lowerPattern) || ac.Text.ToLower().Contains(lowerPattern)) || !hasPattern)
                                     where !ShowOnlyMine || ac.Associations.Any(a => a.UserId == authId)
                                     orderby ac.Shortcut
                                     select ac;

            // A new collection replaces the old one rather than editing it, so the Autocompletes
            // setter raises its change notification. Items added directly to the previous
            // collection instance are not carried over.
            Autocompletes = new ObservableCollection<ITextAutocomplete>(filtered);
        }

        void GenerateTestData()
        {
            // NBuilder builds 5 entries, each with 5 associations whose User is a generated
            // Doctor.
            var autocompletes = Builder<TextAutocomplete>.CreateListOfSize(5).All()
                                                       .With(x => x.Associations = Builder<TextAutocompleteAssociation>.CreateListOfSize(5)
                                                                                                                                 .All()
                                                                                                                                 .With(y => y.User = Builder<Doctor>.CreateNew().Build())
                                                                                                                                 .Build())
                                                       .Build();

            Autocompletes = new ObservableCollection<ITextAutocomplete>(autocompletes);
            // The first generated entry is selected so its associations have something to show.
            CurrentAutocomplete = autocompletes.First();

            // Five generated doctors fill the staff list, and the first becomes the selected
            // member.
            StaffMembers = Builder<Doctor>.CreateListOfSize(5).Build();
            StaffMember = StaffMembers.FirstOrDefault();
            // ShowOnlyMine is only set for display here. With _allAutocompletes still null, any
            // filtering would return at once.
            ShowOnlyMine = true;
        }

        #endregion // Methods
    }
}
