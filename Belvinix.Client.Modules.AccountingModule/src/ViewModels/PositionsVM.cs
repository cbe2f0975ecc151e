/*
 * Backs a picker of billable items for an invoice. It loads patient, frequent, pinned and
 * favourite suggestions, plus cached drugs, consumables, custom services and user favourites. Each
 * is kept as a full list and exposed through bindable properties as filtered, sorted copies.
 * LoadData must complete before Filter runs, because filtering reads the full lists that loading
 * fills. FilterCommand narrows the lists by a typed pattern and, from three characters on, adds a
 * repository search for Tarmed services. AddCommand turns a chosen item into one or two invoice
 * positions through the main view model's business engine and hands them to the positions view
 * model.
 */
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.AccountingModule.Tools.Models;
using Belvinix.Common.Classes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class PositionsVM : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Filtered, sorted views bound by the UI. Each filter pass assigns a new list, so the
        /// setter always sees a new reference and raises a change notice.
        /// </summary>
        private IEnumerable<AddableBase> _suggestions;
        private IEnumerable<AddableBase> _favourites;
        private IEnumerable<AddableBase> _drugs;
        private IEnumerable<AddableBase> _consumables;
        private IEnumerable<AddableBase> _tarmeds;
        private IEnumerable<AddableBase> _customs;

        private AccountingMainVM _main;

        private RelayCommand<string> _filterCommand;
        private RelayCommand<AddableBase> _addCommand;

        /// <summary>
        /// Full unfiltered lists filled during loading, from which every filter pass starts.
        /// _allSuggestions stays null until LoadSuggestions finishes.
        /// </summary>
        private List<AddableBase> _allSuggestions;
        private List<DrugAddable> _allDrugs;
        private List<ConsumableAddable> _allConsumables;
        private List<CustomAddable> _allCustoms;
        private List<AddableBase> _allFavs;

        #endregion Fields

        #region Properties

        public IEnumerable<AddableBase> Suggestions
        {
            get => _suggestions;
            // Skips the notice only when the same reference is assigned; a new list holding equal
            // items still notifies.
            set
            {
                if (_suggestions == value)
                    return;

                _suggestions = value;
                OnPropertyChanged(nameof(Suggestions));
            }
        }

        public IEnumerable<AddableBase> Favourites
        {
            get => _favourites;
            set
            {
                if (_favourites == value)
                    return;

                _favourites = value;
                OnPropertyChanged(nameof(Favourites));
            }
        }

        public IEnumerable<AddableBase> Drugs
        {
            get => _drugs;
            set
            {
                if (_drugs == value)
                    return;

                _drugs = value;
                OnPropertyChanged(nameof(Drugs));
            }
        }

        public IEnumerable<AddableBase> Consumables
        {
            get => _consumables;
            set
            {
                if (_consumables == value)
                    return;

                _consumables = value;
                OnPropertyChanged(nameof(Consumables));
            }
        }

        public IEnumerable<AddableBase> Tarmeds
        {
            get => _tarmeds;
            set
            {
                if (_tarmeds == value)
                    return;

                _tarmeds = value;
                OnPropertyChanged(nameof(Tarmeds));
            }
        }

        public IEnumerable<AddableBase> Customs
        {
            get => _customs;
            set
            {
                if (_customs == value)
                    return;

                _customs = value;
                OnPropertyChanged(nameof(Customs));
            }
        }

        public AccountingMainVM Main
        {
            get => _main;
            set
            {
                if (_main == value)
                    return;

                _main = value;
                OnPropertyChanged(nameof(Main));
            }
        }

        public RelayCommand<string> FilterCommand
        {
            get => _filterCommand;
            set
            {
                if (_filterCommand == value)
                    return;

                _filterCommand = value;
                OnPropertyChanged(nameof(FilterCommand));
            }
        }

        public RelayCommand<AddableBase> AddCommand
        {
            get => _addCommand;
            set
            {
                if (_addCommand == value)
                    return;

                _addCommand = value;
                OnPropertyChanged(nameof(AddCommand));
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor used for injection; it wires the commands to Add and Filter.
        /// </summary>
        [Inject]
        public PositionsVM(AccountingMainVM main)
        {
            Main = main;

            AddCommand = new RelayCommand<AddableBase>(Add);
            FilterCommand = new RelayCommand<string>(Filter);
        }

        /// <summary>
        /// Fills only Suggestions, with five generated Tarmed services; Main and both commands stay
        /// null, so loading, filtering and adding are not usable on this instance.
        /// </summary>
        public PositionsVM()
        {
            GenerateTestData();
        }

        #endregion Constructors

        #region Methodss

        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;

                // Both loads run concurrently. If either throws, awaiting WhenAll rethrows, the
                // error window is shown, and finally still clears IsBusy.
                await Task.WhenAll(LoadSuggestions(), LoadCachedItems());
            }
            catch (Exception ex)
            {
                this.ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void Add(AddableBase addable)
        {
            if (addable == null)
                return;

            // The invoice gets the result of Copy() rather than the item's own service object.
            var s = (IService)addable.Service.Copy();

            var positions = new List<IInvoicePosition>();

            if (s.IsLateral)
            {
                // Lateral services ask the user for a side. Choosing both yields two positions,
                // Left then Right, both built from the same copied service.
                SideTypeResult sideType = await Main.AccountingChildWindowService.SelectSide();
                if (sideType.IsBoth)
                {
                    positions.Add(Main.AccountingBusinessEngine.AddServicetoInvoice(Main.Invoice, Main.InvoiceVM.NewDate,
                                                                                    Main.InvoiceVM.NewServiceProvider, SideType.Left,
                                                                                    s));
                    positions.Add(Main.AccountingBusinessEngine.AddServicetoInvoice(Main.Invoice, Main.InvoiceVM.NewDate,
                                                                                    Main.InvoiceVM.NewServiceProvider, SideType.Right,
                                                                                    s));
                }
                else
                {
                    positions.Add(Main.AccountingBusinessEngine.AddServicetoInvoice(Main.Invoice, Main.InvoiceVM.NewDate,
                                                                                    Main.InvoiceVM.NewServiceProvider,
                                                                                    sideType.Side, s));
                }
            }
            else
            {
                positions.Add(Main.AccountingBusinessEngine.AddServicetoInvoice(Main.Invoice, Main.InvoiceVM.NewDate,
                                                                                Main.InvoiceVM.NewServiceProvider,
                                                                                SideType.None, s));
            }

            // Positions reach the positions view model only after all of them are built, in the
            // order they were created.
            foreach (var pos in positions)
            {
                Main.InvoicePositionsVM.AddInvoicePosition(pos);
            }
        }

        private Task LoadCachedItems()
        {
            // Runs on a pool thread, so these property setters and their change notices fire away
            // from the calling thread.
            return Task.Run(() =>
            {
                _allDrugs = Main.CacheRepository.Drugs.Select(d => new DrugAddable(d)).ToList();
                Drugs = _allDrugs.OrderBy(c => c.DisplayText).ToList();

                _allConsumables = Main.CacheRepository.Consumables.Select(c => new ConsumableAddable(c)).ToList();
                Consumables = _allConsumables.OrderBy(c => c.DisplayText).ToList();

                _allCustoms = Main.CacheRepository.CustomServices.Select(c => new CustomAddable(c)).ToList();
                Customs = _allCustoms.OrderBy(c => c.DisplayText).ToList();

                // Favourites are converted from their stored service, so AddableConverter decides
                // their concrete addable type.
                _allFavs = Main.CacheRepository.UserFavourites.Select(f => AddableConverter.FromService(f.Service)).ToList();
                Favourites = _allFavs.OrderBy(c => c.DisplayText).ToList();
            });
        }

        private async Task LoadSuggestions()
        {
            var tarmeds = (await Main.AccountingRepository.GetSuggestionsForPatient(Main.PatientRepository.SelectedPatientId))
                                .Select(AddableConverter.FromService)
                                .ToList();
            var common = Main.CacheRepository.FrequentSuggestions.Select(AddableConverter.FromService).ToList();
            var pinned = Main.CacheRepository.PinnnedSuggestions.Select(AddableConverter.FromService).ToList();
            var favs = Main.CacheRepository.FavouriteSuggestions.Select(AddableConverter.FromService).ToList();

            // Tags each item with its origin; the later sort orders suggestions first by this
            // Source.
            tarmeds.ForEach(a => a.Source = SuggestionSource.Patient);
            common.ForEach(a => a.Source = SuggestionSource.FrequentlyUsed);
            pinned.ForEach(a => a.Source = SuggestionSource.Pinned);
            favs.ForEach(a => a.Source = SuggestionSource.Favourite);

            // Union keeps the first of any items that compare equal. An item already in the
            // patient list therefore keeps the Patient source over frequent, pinned or favourite
            // duplicates.
            _allSuggestions = tarmeds.Union(common).Union(pinned).Union(favs).ToList();

            // An empty pattern takes the no-filter branch, so the first display needs no server
            // search.
            await FilterSuggestions("");
        }

        private async void Filter(string pattern)
        {
            // Suggestions are refreshed first, including any awaited Tarmed search, and only then
            // are the other lists narrowed.
            await FilterSuggestions(pattern);
            pattern = pattern?.ToLower();

            // Drugs use prefix matching while the other lists match anywhere, as in
            // FilterSuggestions. For pattern "Asp", drug "Aspa" matches but drug "Baspa" does not,
            // while consumable "Wasp kit" matches.
            Drugs = _allDrugs.Where(x => x.DisplayText.ToLower().StartsWith(pattern)).OrderBy(c => c.DisplayText).ToList();
            Consumables = _allConsumables.Where(x => x.DisplayText.ToLower().Contains(pattern)).OrderBy(c => c.DisplayText).ToList();
            Customs = _allCustoms.Where(x => x.DisplayText.ToLower().Contains(pattern)).OrderBy(c => c.DisplayText).ToList();
            Favourites = _allFavs.Where(x => x.DisplayText.ToLower().Contains(pattern)).OrderBy(c => c.DisplayText).ToList();
        }

        private async Task FilterSuggestions(string pattern)
        {
            if (string.IsNullOrWhiteSpace(pattern))
            {
                // The sort key is Source, then TypeIndex, then display text, the same as in the
                // other branches, so grouping does not change as the user types.
                Suggestions = _allSuggestions.OrderBy(s => s.Source).ThenBy(s => s.TypeIndex).ThenBy(s => s.DisplayText).ToList();
            }
            else
            {
                // Drugs match only when their lower-cased text starts with the pattern. Every
                // other kind matches anywhere in the text. The pattern is lower-cased as well.
                var lowerPattern = pattern.ToLower();
                var query = _allSuggestions.Where(x => x is DrugAddable && x.DisplayText.ToLower().StartsWith(lowerPattern) ||
                                                       !(x is DrugAddable) && x.DisplayText.ToLower().Contains(lowerPattern));

                // Under three characters, Tarmed items are dropped and no server search runs. For
                // example, "ab" shows only non-Tarmed matches, while "abc" calls
                // SearchTarmedServices. The length is taken from the raw, untrimmed pattern.
                if (pattern.Length < 3)
                {
                    Suggestions = query.Where(x => !(x is TarmedAddable))
                                       .OrderBy(s => s.Source).ThenBy(s => s.TypeIndex).ThenBy(s => s.DisplayText)
                                       .ToList();
                }
                else
                {
                    // The search receives the pattern as typed, not lower-cased.
                    var tarmeds = (await Main.AccountingRepository.SearchTarmedServices(pattern)).ToList();

                    // Server results join the local matches through Union, so a result equal to an
                    // already loaded suggestion keeps the loaded one along with its Source.
                    Suggestions = query.Union(tarmeds.Select(AddableConverter.FromService))
                                       .OrderBy(s => s.Source).ThenBy(s => s.TypeIndex).ThenBy(s => s.DisplayText)
                                       .ToList();

                    // Tarmeds is only updated here; patterns shorter than three characters leave
                    // the previous Tarmed list in place.
                    Tarmeds = tarmeds.Select(AddableConverter.FromService)
                                     .OrderBy(a => a.DisplayText).ToList();
                }
            }
        }

        private void GenerateTestData()
        {
            // Assigned as a lazy query rather than a list, so each enumeration reruns the
            // conversion.
            Suggestions = new TestData.Builders.ServiceBuilder().Tarmed().Get(5)
                                                              .Select(AddableConverter.FromService);
        }

        #endregion Methodss
    }
}
