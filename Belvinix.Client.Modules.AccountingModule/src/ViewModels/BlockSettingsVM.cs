/*
 * A view model for editing invoice blocks, the service positions in each block and the users
 * assigned to each block, with all changes tracked by the accounting repository. LoadData loads
 * active users and all blocks into _allBlocks, and the ShowOnlyMine flag filters that list into
 * Blocks. Selecting a Block sets each user's IsSelected flag from the block's members and copies
 * the block's positions into Positions. The commands then change the block, the Positions
 * collection and the repository together. Save turns the IsSelected flags into block-user records
 * before saving and refreshing the cache, and Reset cancels pending repository changes and
 * reloads.
 */
namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    using global::Common.Async;
    using global::Common.Extensions;
    using GalaSoft.MvvmLight.Command;
    using Common.Classes;
    using Common.Enumerations;
    using Common.Interfaces.Entities;
    using Common.Interfaces.Repositories;
    using Common.Interfaces.Services;
    using Common.ViewModel;
    using Ninject;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using Tools.Models;

    public class BlockSettingsVM : ViewModelBase
    {
        /// <summary>
        /// Backing field for Blocks. ShowOnlyMineChanged replaces the whole collection instead of
        /// filtering it in place, so bindings receive a new instance each time.
        /// </summary>
        private ObservableCollection<IInvoiceBlock> blocks;

        /// <summary>
        /// Setting this runs BlockChanged. A null value leaves Users flags and Positions as they
        /// were, because BlockChanged only acts on a non-null block.
        /// </summary>
        [TriggerMethod("BlockChanged")]
        public IInvoiceBlock Block { get => block; set { if (block == value) return; block = value; OnPropertyChanged(); } }

        public ObservableCollection<IInvoiceBlock> Blocks { get => blocks; set { if (blocks == value) return; blocks = value; OnPropertyChanged(); } }

        public IEnumerable<SideType> Sides { get => sides; set { if (sides == value) return; sides = value; OnPropertyChanged(); } }

        /// <summary>
        /// The IsSelected flags on these user objects hold the block membership being edited. Save
        /// reads them to add or remove block users.
        /// </summary>
        public IEnumerable<IUser> Users { get => users; set { if (users == value) return; users = value; OnPropertyChanged(); } }

        public IEnumerable<AddableBase> SearchResult { get => searchResult; set { if (searchResult == value) return; searchResult = value; OnPropertyChanged(); } }

        [TriggerMethod("ShowOnlyMineChanged")]
        public bool ShowOnlyMine { get => showOnlyMine; set { if (showOnlyMine == value) return; showOnlyMine = value; OnPropertyChanged(); } }

        /// <summary>
        /// A separate collection built from the selected block's positions. Add and delete commands
        /// update both the block and this collection, and Sort replaces it with a reordered copy.
        /// </summary>
        public ObservableCollection<IInvoiceBlockPosition> Positions { get => positions; set { if (positions == value) return; positions = value; OnPropertyChanged(); } }

        public AsyncRelayCommand<string> SearchCommand { get => searchCommand; set { if (searchCommand == value) return; searchCommand = value; OnPropertyChanged(); } }

        public AsyncRelayCommand<AddableBase> AddCommand { get => addCommand; set { if (addCommand == value) return; addCommand = value; OnPropertyChanged(); } }

        public RelayCommand NewCommand { get => newCommand; set { if (newCommand == value) return; newCommand = value; OnPropertyChanged(); } }

        public AsyncRelayCommand SaveCommand { get => saveCommand; set { if (saveCommand == value) return; saveCommand = value; OnPropertyChanged(); } }

        public RelayCommand ResetCommand { get => resetCommand; set { if (resetCommand == value) return; resetCommand = value; OnPropertyChanged(); } }

        public RelayCommand<IInvoiceBlock> DeleteCommand { get => deleteCommand; set { if (deleteCommand == value) return; deleteCommand = value; OnPropertyChanged(); } }

        public RelayCommand<IInvoiceBlockPosition> DeletePositionCommand { get => deletePositionCommand; set { if (deletePositionCommand == value) return; deletePositionCommand = value; OnPropertyChanged(); } }

        public RelayCommand<IInvoiceBlockPosition> IncrementPositionCommand { get => incrementPositionCommand; set { if (incrementPositionCommand == value) return; incrementPositionCommand = value; OnPropertyChanged(); } }

        public RelayCommand<IInvoiceBlockPosition> DecrementPositionCommand { get => decrementPositionCommand; set { if (decrementPositionCommand == value) return; decrementPositionCommand = value; OnPropertyChanged(); } }

        #region Constructors

        /// <summary>
        /// Only stores the services and builds the commands; nothing is loaded until LoadData runs.
        /// </summary>
        [Inject]
        public BlockSettingsVM(IAccountingRepository accountingRepository, IAccountingChildWindowService accountingChildWindowService, ICacheRepository cacheRepository, IAuthService authService, IEntityFactory entityFactory)
        {
            this.accountingRepository = accountingRepository;
            this.accountingChildWindowService = accountingChildWindowService;
            this.cacheRepository = cacheRepository;
            this.authService = authService;
            this.entityFactory = entityFactory;
            
            Sides = Enumeration.GetAll<SideType>();
            SearchCommand = new AsyncRelayCommand<string>(Search);
            AddCommand = new AsyncRelayCommand<AddableBase>(AddItem);
            NewCommand = new RelayCommand(New);
            SaveCommand = new AsyncRelayCommand(Save);
            ResetCommand = new RelayCommand(Reset);
            DeleteCommand = new RelayCommand<IInvoiceBlock>(Delete);
            DeletePositionCommand = new RelayCommand<IInvoiceBlockPosition>(DeletePosition);
            IncrementPositionCommand = new RelayCommand<IInvoiceBlockPosition>(IncrementPosition);
            DecrementPositionCommand = new RelayCommand<IInvoiceBlockPosition>(DecrementPosition);
        }

        /// <summary>
        /// Leaves every service and command null and fills the properties with built sample
        /// entities instead.
        /// </summary>
        public BlockSettingsVM() : base()
        {
            GenerateTestData();
        }

        #endregion
        #region Functions

        /// <summary>
        /// IsBusy covers the whole load. Any failure shows the loading error window, and finally
        /// clears IsBusy on every path.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;
                LoadUsers();
                await LoadBlocks();
                ShowOnlyMine = true;
                SetNavigationInterceptRepository(accountingRepository);
            }
            catch (Exception ex) { ChildWindowService.ShowLoadingErrorWindow(ex); }
            finally { IsBusy = false; }
        }

        private void LoadUsers()
        {
            // Keeps only active users, ordered by user type SortIndex and then Token. ToList
            // materializes the result, so BlockChanged and Save enumerate the same list and see
            // the same IsSelected flags.
            Users = cacheRepository.AllUsers.Where(u => !u.IsInactive).OrderBy(staff => staff.UserType.SortIndex).ThenBy(staff => staff.Token).ToList();
        }

        private async Task LoadBlocks()
        {
            var allblocks = await accountingRepository.GetInvoiceBlocksForEdit();
            // _allBlocks is ordered by name and is the source for both filter modes.
            _allBlocks = allblocks.OrderBy(b => b.Name).ToList();
            // ShowOnlyMineChanged runs only when the value actually changes. When the flag is
            // already true, Blocks is rebuilt from the reloaded list directly.
            if (ShowOnlyMine)
                ShowOnlyMineChanged();
            else
                ShowOnlyMine = true;
        }

        private async Task Search(string pattern)
        {
            // A blank or whitespace pattern clears the results without querying the repository.
            if (string.IsNullOrWhiteSpace(pattern))
            {
                SearchResult = new List<AddableBase>();
                return;
            }

            try
            {
                var services = await accountingRepository.ServiceSmartSearch(pattern);
                List<AddableBase> mapped = services.Select(AddableConverter.FromService).ToList();
                mapped.ForEach(a => a.Source = SuggestionSource.Search);

                SearchResult = mapped;
            }
            catch (TaskCanceledException) { }
            catch (Exception ex) { ChildWindowService.ShowLoadingErrorWindow(ex); }
        }

        /// <summary>
        /// Makes the authenticated user the first member of the new block. Users.First throws if
        /// that user is not among the loaded active users. Setting Block afterwards runs
        /// BlockChanged, which leaves only the current user selected.
        /// </summary>
        private void New()
        {
            var newblock = entityFactory.Create<IInvoiceBlock>();
            var newMyself = entityFactory.Create<IInvoiceBlockUser>();
            newMyself.UserId = authService.AuthenticatedUser.Id;
            newblock.AddBlockUser(newMyself);
            Users.First(u => u.Id == authService.AuthenticatedUser.Id).IsSelected = true;
            Block = newblock;
            Blocks.Add(newblock);
            accountingRepository.Add(newblock);
        }

        /// <summary>
        /// Renumbers SortIndex from 0 by service type Order and then service Code, then rebuilds
        /// Positions in that order. For example, positions with (order, code) of (2,B), (1,C) and
        /// (1,A) get SortIndex 2, 1 and 0 and are shown as A, C, B.
        /// </summary>
        private void Sort()
        {
            var index = 0;
            Positions.OrderBy(p => p.Service.ServiceType.Order).ThenBy(p => p.Service.Code).ToList().ForEach(p => p.SortIndex = index++);
            Positions = new ObservableCollection<IInvoiceBlockPosition>(Positions.OrderBy(x => x.SortIndex));
        }

        /// <summary>
        /// Runs only after the user confirms in the delete dialog. It then removes the block from
        /// the repository, from _allBlocks and from Blocks, and clears the selection, positions,
        /// search results and every user's IsSelected flag. The null check covers a delete before
        /// any load.
        /// </summary>
        private async void Delete(IInvoiceBlock block)
        {
            var result = await ChildWindowService.ShowReallyDeleteWindowAsync();
            if (!result)
                return;
            accountingRepository.Remove(block);
            _allBlocks?.Remove(block);
            Blocks.Remove(block);
            Block = null;
            Positions = null;
            SearchResult = null;
            Users.ToList().ForEach(u => u.IsSelected = false);
        }

        private async Task AddItem(AddableBase item)
        {
            try
            {
                // A null item is ignored. Every exception below is shown in the error window.
                if (item == null) return;
                IService s = item.Service;
                // For a lateral service the user picks a side. Choosing both creates two
                // positions, Left and Right, from the same item.
                if (s.IsLateral)
                {
                    SideTypeResult sides = await accountingChildWindowService.SelectSide();
                    if (sides.IsBoth)
                    {
                        CreatePosition(item, SideType.Left);
                        CreatePosition(item, SideType.Right);
                    }
                    else
                        CreatePosition(item, sides.Side);
                }
                else
                    CreatePosition(item, SideType.None);
                // Runs after every add, so new positions, which start at the end, are moved into
                // service order.
                Sort();
            }
            catch (Exception ex) { ChildWindowService.ShowErrorWindow(Strings.Error, ex.GenerateInfo(), ex); }
        }

        /// <summary>
        /// Needs a non-null Block and Positions. The position starts at the service's
        /// StandardAmount with Session 1 and SortIndex equal to the current position count. It is
        /// then registered in the block, the view collection and the repository.
        /// </summary>
        private void CreatePosition(AddableBase item, SideType side)
        {
            IInvoiceBlockPosition position = entityFactory.Create<IInvoiceBlockPosition>();
            position.Amount = item.Service.StandardAmount;
            position.Reference = item.Service.Reference;
            position.ServiceId = item.Service.Id;
            position.Service = item.Service;
            position.Session = 1;
            position.SortIndex = Block.InvoiceBlockPositions.Count();
            position.Side = side;
            Block.AddBlockPosition(position);
            Positions.Add(position);
            accountingRepository.Add(position);
        }

        /// <summary>
        /// Removes the position from the repository, the block and the view collection, in that
        /// order. Failures use the saving error window.
        /// </summary>
        private void DeletePosition(IInvoiceBlockPosition position)
        {
            try
            {
                if (position == null) return;
                accountingRepository.Remove(position);
                Block.RemoveBlockPosition(position);
                Positions.Remove(position);
            }
            catch (Exception ex) { ChildWindowService.ShowSavingErrorWindow(ex); }
        }

        /// <summary>
        /// Adds one standard amount per call: with StandardAmount 2, an amount of 2 becomes 4.
        /// </summary>
        private void IncrementPosition(IInvoiceBlockPosition position)
        {
            if (position?.Service == null) return;
            position.Amount += position.Service.StandardAmount;
        }

        /// <summary>
        /// Subtracts one standard amount but never goes below it: with StandardAmount 2, 4 becomes
        /// 2, and 2 stays at Math.Max(2, 0) = 2.
        /// </summary>
        private void DecrementPosition(IInvoiceBlockPosition position)
        {
            if (position?.Service == null) return;
            position.Amount = Math.Max(position.Service.StandardAmount, position.Amount - position.Service.StandardAmount);
        }

        /// <summary>
        /// When the flag is true, keeps only blocks that have a block user matching the
        /// authenticated user's Id. Otherwise it shows all of _allBlocks.
        /// </summary>
        private void ShowOnlyMineChanged()
        {
            if (ShowOnlyMine)
            {
                var myUserId = authService.AuthenticatedUser.Id;
                Blocks = new ObservableCollection<IInvoiceBlock>(_allBlocks.Where(b => b.InvoiceBlockUser.Any(u => u.UserId == myUserId)));
            }
            else
                Blocks = new ObservableCollection<IInvoiceBlock>(_allBlocks);
        }

        private void BlockChanged()
        {
            if (Block != null)
            {
                foreach(var user in Users)
                {
                    // A user is selected exactly when the block has a block user with that user's
                    // Id.
                    user.IsSelected = Block.InvoiceBlockUser.Any(u => u.UserId == user.Id);
                }
                Positions = new ObservableCollection<IInvoiceBlockPosition>(Block.InvoiceBlockPositions);
            }
        }

        private async Task Save()
        {
            try
            {
                IsBusy = true;
                if (Block != null)
                {
                    // A failed validation returns before anything is saved, and finally still
                    // clears IsBusy.
                    if (!Block.Validate(ChildWindowService)) return;
                    // Removes block users whose user is loaded and not selected. Block users whose
                    // Id matches no loaded user are kept. ToList builds the list before removal
                    // starts, so the block's user collection is not changed while it is being
                    // enumerated.
                    Block.InvoiceBlockUser.Select(bu => new { bu = bu, user = Users.FirstOrDefault(u => u.Id == bu.UserId) })?.Where(a => a.user != null && !a.user.IsSelected).Select(a => a.bu)?.ToList().ForEach(bu => Block.RemoveBlockUser(bu));
                    // Adds a block user for each selected user who is not yet a member. ToList
                    // again materializes the query before the block is changed.
                    foreach(var user in Users.Where(u => u.IsSelected && !(Block.InvoiceBlockUser.Any(bu => bu.UserId == u.Id))).ToList())
                    {
                        var newBlockUser = entityFactory.Create<IInvoiceBlockUser>();
                        newBlockUser.UserId = user.Id;
                        newBlockUser.InvoiceBlockId = Block.Id;
                        newBlockUser.InvoiceBlock = Block;
                        Block.AddBlockUser(newBlockUser);
                        accountingRepository.Add(newBlockUser);
                    }
                }    
                // Runs even when no block is selected, so other pending repository changes, such
                // as deletions, are still saved, and the cache is then refreshed.
                await accountingRepository.Save();
                await cacheRepository.UpdateCache();
            }
            catch (Exception ex) { ChildWindowService.ShowSavingErrorWindow(ex); }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Does nothing unless the reset dialog is confirmed. Cancel discards the repository's
        /// pending changes before users and blocks are reloaded from it.
        /// </summary>
        private async void Reset()
        {
            if (!await ChildWindowService.ShowResetYesNoWindowAsync())
            {
                return;
            }
            try
            {
                IsBusy = true;
                accountingRepository.Cancel();
                LoadUsers();
                await LoadBlocks();
                Positions?.Clear();
            }
            catch (Exception ex) { ChildWindowService.ShowLoadingErrorWindow(ex); }
            finally { IsBusy = false; }
        }

        private void GenerateTestData()
        {
            // Sample users: 2 doctors, 4 assistants and 2 plain users.
            Users = new TestData.Builders.DoctorBuilder().Get(2).Union(new TestData.Builders.AssistantBuilder().Get(4).Union(new TestData.Builders.UserBuilder().Get(2)));
            var pos = new TestData.Builders.InvoiceBlockPositionBuilder().WithService().Get(10).ToList();
            Positions = new ObservableCollection<IInvoiceBlockPosition>(pos);
            foreach (var po in pos)
            {
                // The services are assigned after Positions is built, but the collection holds the
                // same objects, so they still show the services.
                po.Service = new TestData.Builders.ServiceBuilder().Tarmed().Get();
            }
            var list = FizzWare.NBuilder.Builder<Belvinix.Common.Data.Entities.InvoiceBlock>.CreateListOfSize(10).Build().ToList();
            foreach (var l in list)
                l.InvoiceBlockPositions = pos;
            Blocks = new ObservableCollection<IInvoiceBlock>(list);
            Block = list.First();

            var res = new TestData.Builders.ServiceBuilder().Drug().Get(10).Select(AddableConverter.FromService).ToList();
            res.ForEach(r => r.Source = SuggestionSource.Search);
            SearchResult = res;
    }

        #endregion
        #region Fields

        private IInvoiceBlock block;
        private IEnumerable<SideType> sides;
        private IEnumerable<IUser> users;
        private IEnumerable<AddableBase> searchResult;
        private bool showOnlyMine;
        private ObservableCollection<IInvoiceBlockPosition> positions;
        private readonly IAccountingRepository accountingRepository;
        private readonly IAccountingChildWindowService accountingChildWindowService;
        private readonly ICacheRepository cacheRepository;
        private readonly IAuthService authService;
        private readonly IEntityFactory entityFactory;
        private AsyncRelayCommand<string> searchCommand;
        private AsyncRelayCommand<AddableBase> addCommand;
        private RelayCommand newCommand;
        private AsyncRelayCommand saveCommand;
        private RelayCommand resetCommand;
        private RelayCommand<IInvoiceBlock> deleteCommand;
        private RelayCommand<IInvoiceBlockPosition> deletePositionCommand;
        private RelayCommand<IInvoiceBlockPosition> incrementPositionCommand;
        private RelayCommand<IInvoiceBlockPosition> decrementPositionCommand;

        /// <summary>
        /// The full name-ordered list from the last load. Blocks is built from it and Delete
        /// removes from both. It is null until LoadBlocks runs.
        /// </summary>
        private List<IInvoiceBlock> _allBlocks;
        #endregion
    }
}
