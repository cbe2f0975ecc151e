/*
 * Two view models for the accounting module. FavouriteSettingsVM lets the signed-in staff member
 * keep a list of favourite services. A search produces candidates, and Add and DeleteFavourite
 * change both the bound Favourites collection and the accounting repository. Save then commits the
 * repository, refreshes the cache and reloads, while Reset cancels after a confirmation and
 * reloads. InvoiceHistoryVM loads one invoice with its states by id and offers a close command,
 * and both parameterless constructors fill in builder-made sample data, the history one only in
 * design mode.
 */
using Common.Async;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.AccountingModule.Tools.Models;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    /// <summary>
    /// Add and DeleteFavourite pass each change to the repository as well as to the list, and Save
    /// later calls the repository's Save while Reset calls its Cancel.
    /// </summary>
    public class FavouriteSettingsVM : ViewModelBase
    {
        #region members
        /// <summary>
        /// Set only while Search awaits the repository, kept apart from the IsBusy flag used by
        /// add, delete and save.
        /// </summary>
        private bool isSearching;
        private ObservableCollection<IInvoiceFavourite> favourites;
        private IEnumerable<SideType> sides;
        /// <summary>
        /// Candidates for Add; each search replaces them, and a blank pattern empties them.
        /// </summary>
        private IEnumerable<AddableBase> searchResult;
        private AsyncRelayCommand saveCommand;
        private RelayCommand resetCommand;
        private RelayCommand<IInvoiceFavourite> deleteCommand;
        private RelayCommand<AddableBase> addCommand;
        private AsyncRelayCommand<string> searchCommand;
        #endregion

        #region repositories
        private readonly IAccountingRepository _accountingRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly ICacheRepository _cacheRepository;
        private readonly IAuthService _authService;
        #endregion

        #region properties
        public bool IsSearching
        {
            get { return isSearching; }
            set
            {
                if (isSearching == value) return;
                isSearching = value;
                OnPropertyChanged("IsSearching");
            }
        }

        public ObservableCollection<IInvoiceFavourite> Favourites
        {
            get { return favourites; }
            set
            {
                if (favourites == value) return;
                favourites = value;
                OnPropertyChanged("Favourites");
            }
        }

        public IEnumerable<SideType> Sides
        {
            get { return sides; }
            set
            {
                if (sides == value) return;
                sides = value;
                OnPropertyChanged("Sides");
            }
        }

        public IEnumerable<AddableBase> SearchResult
        {
            get { return searchResult; }
            set
            {
                if (searchResult == value) return;
                searchResult = value;
                OnPropertyChanged("SearchResult");
            }
        }

        public AsyncRelayCommand SaveCommand
        {
            get { return saveCommand; }
            set
            {
                if (saveCommand == value) return;
                saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        public RelayCommand ResetCommand
        {
            get { return resetCommand; }
            set
            {
                if (resetCommand == value) return;
                resetCommand = value;
                OnPropertyChanged("ResetCommand");
            }
        }

        public RelayCommand<IInvoiceFavourite> DeleteCommand
        {
            get { return deleteCommand; }
            set
            {
                if (deleteCommand == value) return;
                deleteCommand = value;
                OnPropertyChanged("DeleteCommand");
            }
        }

        public RelayCommand<AddableBase> AddCommand
        {
            get { return addCommand; }
            set
            {
                if (addCommand == value) return;
                addCommand = value;
                OnPropertyChanged("AddCommand");
            }
        }

        public AsyncRelayCommand<string> SearchCommand
        {
            get { return searchCommand; }
            set
            {
                if (searchCommand == value) return;
                searchCommand = value;
                OnPropertyChanged("SearchCommand");
            }
        }

        #endregion

        #region ctor
        /// <summary>
        /// Only wires each command to its handler; no data is fetched here, LoadData does that.
        /// </summary>
        public FavouriteSettingsVM(IAccountingRepository accountingRepository, IEntityFactory entityFactory, ICacheRepository cacheRepository, IAuthService authService)
        {
            _accountingRepository = accountingRepository;
            _entityFactory = entityFactory;
            _cacheRepository = cacheRepository;
            _authService = authService;

            SaveCommand = new AsyncRelayCommand(Save);
            ResetCommand = new RelayCommand(Reset);
            DeleteCommand = new RelayCommand<IInvoiceFavourite>(DeleteFavourite);
            AddCommand = new RelayCommand<AddableBase>(Add);
            SearchCommand = new AsyncRelayCommand<string>(Search);

            // Fixed list of the three SideType values offered by the view model.
            Sides = new List<SideType> { SideType.None, SideType.Left, SideType.Right };
        }

        /// <summary>
        /// Sample-data constructor: repositories and commands stay unset, so only the properties
        /// filled by GenerateTestData are usable.
        /// </summary>
        public FavouriteSettingsVM()
        {
            GenerateTestData();
        }
        #endregion

        /// <summary>
        /// Registers the accounting repository through SetNavigationInterceptRepository before
        /// loading; Save calls this again to reload after committing.
        /// </summary>
        public override async Task LoadData()
        {
            //set repository
            SetNavigationInterceptRepository(_accountingRepository);

            await LoadFavourites();
        }

        private async Task LoadFavourites()
        {
            // The finally clears IsBusy on exit, so when Save reloads through here the flag is
            // already false before Save's own finally runs.
            try
            {
                var loggedInUser = _authService.AuthenticatedUser;
                
                var editableFavourites = await _accountingRepository.GetInvoiceFavouritesForEdit(_authService.AuthenticatedUser.Id);

                // Keeps only entries whose StaffId is the signed-in user's id, sorted by service
                // code ascending; a new collection replaces the old one, so the view sees one
                // Favourites change.
                Favourites = new ObservableCollection<IInvoiceFavourite>(editableFavourites.Where(x => x.StaffId == loggedInUser.Id).OrderBy(b => b.Service.Code));
            }
            catch (Exception ex)
            {
                // On failure the loading error window is shown and Favourites keeps its previous
                // value.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Turns a search result into a new favourite for the signed-in user: the factory creates
        /// the entity, which takes the service, its id and its reference. A null argument does
        /// nothing; any exception goes to the saving error window.
        /// </summary>
        private void Add(AddableBase addable)
        {
            if (addable == null) return;

            try
            {
                IsBusy = true;

                var favourite = _entityFactory.Create<IInvoiceFavourite>();
                favourite.Service = addable.Service;
                favourite.ServiceId = addable.Service.Id;

                var loggedInUser = _authService.AuthenticatedUser;

                favourite.StaffId = loggedInUser.Id;
                favourite.Reference = addable.Service.Reference;

                // Appended at the end rather than in code order; the sorted order comes back with
                // the next load.
                Favourites.Add(favourite);

                _accountingRepository.Add(favourite);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex, LogLevel.Error);
            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// A null argument does nothing. ObservableCollection.Remove just returns false for an item
        /// not in the list, and the repository Remove is still called.
        /// </summary>
        private void DeleteFavourite(IInvoiceFavourite favourite)
        {
            if (favourite == null) return;

            IsBusy = true;
            try
            {
                Favourites.Remove(favourite);
                _accountingRepository.Remove(favourite);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex, LogLevel.Error);
            }
            finally { IsBusy = false; }
        }

        private async Task Search(string pattern)
        {
            // Blank or whitespace-only patterns clear the results without querying the repository.
            if (string.IsNullOrWhiteSpace(pattern))
            {
                SearchResult = new List<AddableBase>();
                return;
            }

            try
            {
                IsSearching = true;
                var result = await _accountingRepository.ServiceSmartSearch(pattern);

                // A null result leaves the previous results in place. Otherwise services are
                // ordered by their type's Order and then by Code: with types of Order 1 and 2, all
                // Order 1 services come first, each group by code. They are then converted to
                // AddableBase items.
                if (result != null)
                    SearchResult = result.OrderBy(x => x.ServiceType.Order).ThenBy(x => x.Code).Select(AddableConverter.FromService).ToList();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally { IsSearching = false; }
        }

        private async Task Save()
        {
            // Every favourite is validated with the ChildWindowService; All is true for an empty
            // list, so an empty list goes on to be saved. A failure shows one generic validation
            // error and writes nothing.
            if (!Favourites.All(x => x.Validate(ChildWindowService)))
            {
                ChildWindowService.ShowGenericValidationError();
                return;
            }

            IsBusy = true;

            try
            {
                // Commit, recycle, cache update and reload run in this order; an exception at any
                // step skips the later ones and shows the saving error window.
                await _accountingRepository.Save();
                _accountingRepository.Recycle();

                await _cacheRepository.UpdateCache();

                await LoadData();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex, LogLevel.Error);
            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Async void so it fits RelayCommand; only an explicit true from the dialog continues, and
        /// false or null does nothing.
        /// </summary>
        private async void Reset()
        {
            var res = await ChildWindowService.ShowResetYesNoWindowAsync();

            if (res == true)
            {
                // The repository's pending changes are cancelled, then Favourites is reloaded so
                // the list matches the stored state.
                _accountingRepository.Cancel();
                await LoadFavourites();
            }
        }

        /// <summary>
        /// Five builder-made favourites and five drug services with texts, converted with
        /// FromServiceNoSource; no repository is used.
        /// </summary>
        private void GenerateTestData()
        {
            Sides = new List<SideType> { SideType.None, SideType.Left, SideType.Right };

            var fs = new TestData.Builders.InvoiceFavouriteBuilder().Get(5);
            Favourites = new ObservableCollection<IInvoiceFavourite>(fs);
            SearchResult = new TestData.Builders.ServiceBuilder().Drug().WithTexts().Get(5).Select(AddableConverter.FromServiceNoSource);
        }

    }


    /// <summary>
    /// Shows the state history of one invoice; the id is fixed at construction and LoadData fetches
    /// the invoice.
    /// </summary>
    public class InvoiceHistoryVM : ViewModelBase
    {
        #region members
        private IInvoiceCh invoice;
        private RelayCommand closeCommand;
        #endregion

        #region repositories
        private readonly int _invoiceId;
        private readonly IAccountingRepository _accountingRepository;
        #endregion

        #region properties
        public IInvoiceCh Invoice
        {
            get { return invoice; }
            set
            {
                if (invoice == value) return;
                invoice = value;
                OnPropertyChanged("Invoice");
            }
        }

        public RelayCommand CloseCommand
        {
            get { return closeCommand; }
            set
            {
                if (closeCommand == value) return;
                closeCommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }
        #endregion
        

        /// <summary>
        /// Designer constructor: outside design mode it leaves everything unset, including the
        /// repository and CloseCommand.
        /// </summary>
        public InvoiceHistoryVM()
        {
            if(IsInDesignMode)
                GenerateTestData();
        }

        public InvoiceHistoryVM(int invoiceId)
        {
            _invoiceId = invoiceId;
            // The repository is resolved from the BelvinixInject container instead of being passed
            // in.
            _accountingRepository = Common.Ninject.BelvinixInject.Get<IAccountingRepository>();

            // Closing always passes true to OnCloseRequested.
            CloseCommand = new RelayCommand(() => OnCloseRequested(true));
        }

        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;

                // On failure the loading error window is shown and Invoice keeps its previous
                // value.
                Invoice = await _accountingRepository.GetInvoiceWithStates(_invoiceId);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Sample history with one status of each of five kinds, all dated today; the sent and paid
        /// entries carry an amount of 25.50.
        /// </summary>
        private void GenerateTestData()
        {
            var states = new List<InvoiceStatus>();
            states.Add(new InvoiceStatusOpen { Date = DateTime.Today, Reason = "Geöffnet" });
            states.Add(new InvoiceStatusRejected { Date = DateTime.Today, Reason = "Zurückgewiesen" });
            states.Add(new InvoiceStatusError { Date = DateTime.Today, Reason = "Fehlerhaft" });
            states.Add(new InvoiceStatusSent { Date = DateTime.Today, Amount = 25.50m, BillingLaw = 2, BillingMode = 2 });
            states.Add(new InvoiceStatusPaid { Date = DateTime.Today, Amount = 25.50m, ProcessDate = DateTime.Today, Text = "Bezahlt"  });

            // The builder's With callback assigns the sample states list to the invoice being
            // built.
            Invoice = new TestData.Builders.InvoiceBuilder().With(x => x.States = states).Get();
        }
    }
}
