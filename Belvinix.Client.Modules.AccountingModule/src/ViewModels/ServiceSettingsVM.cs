/*
 * Backs an editor for billable services of three kinds (drug, consumable and custom). LoadServices
 * fetches every service from the accounting repository, turns each into an addable and caches the
 * full list. It then splits that list into three collections sorted by display text, and Filter
 * rebuilds those collections from the cached list, so a load must come first. The selected Service
 * is edited in place: per-language texts are created when first set, and price periods are chained
 * by AddPrice. New, changed and removed entities are only registered with the repository until
 * Save writes them, refreshes the cache and reloads, while Reset calls the repository's Cancel and
 * reloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Async;
using Common.Extensions;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.AccountingModule.Tools.Models;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    /// <summary>
    /// Holds the three filtered lists, the selected service and the commands that act on it.
    /// </summary>
    public class ServiceSettingsVM : ViewModelBase
    {
        /// <summary>
        /// Each of the three lists is rebuilt as a new collection on every load or filter, not
        /// cleared, so bindings see a property change rather than item events.
        /// </summary>
        private ObservableCollection<AddableBase> _drugs;
        private ObservableCollection<AddableBase> _consumables;
        private ObservableCollection<AddableBase> _customServices;
        private IService _service;
        /// <summary>
        /// Filled once in the constructor from Enumeration.GetAll, for the tariff and catalog
        /// choices.
        /// </summary>
        private IEnumerable<ServiceTariffType> _tariffs;
        private IEnumerable<DrugCatalogType> _catalogs;
        /// <summary>
        /// These three flags pick the kind NewService creates; they are checked in the order drug,
        /// consumable, custom.
        /// </summary>
        private bool _isDrugSelected;
        private bool _isConsumableSelected;
        private bool _isCustomSelected;
        /// <summary>
        /// True only while the selected service is a drug that is not deactivated; recomputed in
        /// ToggleActive and ServiceChanged.
        /// </summary>
        private bool _canCatalog;
        private readonly IAccountingRepository _accountingRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly ICacheRepository _cacheRepository;
        private ILanguageService _languageService;
        private RelayCommand<string> _filterCommand;
        private RelayCommand _newServiceCommand;
        private AsyncRelayCommand _tryDeleteServiceCommand;
        private RelayCommand<IService> _addPriceCommand;
        private RelayCommand<IServicePrice> _removePriceCommand;
        private RelayCommand _toggleActiveCommand;
        private AsyncRelayCommand _saveCommand;
        private RelayCommand _resetCommand;
        /// <summary>
        /// Unfiltered result of the last LoadServices call, materialised with ToList so Filter can
        /// query it repeatedly without calling the repository again.
        /// </summary>
        private IEnumerable<AddableBase> _allServices;

        public ObservableCollection<AddableBase> Drugs
        {
            get
            {
                return _drugs;
            }

            set
            {
                if (_drugs == value)
                    return;

                _drugs = value;
                OnPropertyChanged(nameof(Drugs));
            }
        }

        public ObservableCollection<AddableBase> Consumables
        {
            get
            {
                return _consumables;
            }

            set
            {
                if (_consumables == value)
                    return;

                _consumables = value;
                OnPropertyChanged(nameof(Consumables));
            }
        }

        public ObservableCollection<AddableBase> CustomServices
        {
            get
            {
                return _customServices;
            }

            set
            {
                if (_customServices == value)
                    return;

                _customServices = value;
                OnPropertyChanged(nameof(CustomServices));
            }
        }

        /// <summary>
        /// The attribute names ServiceChanged and sets PassValueToMethod, tying that method to
        /// changes of this property.
        /// </summary>
        [TriggerMethod(nameof(ServiceChanged), PassValueToMethod = true)]
        public IService Service
        {
            get
            {
                return _service;
            }

            set
            {
                if (_service == value)
                    return;

                _service = value;
                // The four text properties read through the selected service, so they are
                // announced as changed whenever it is replaced.
                OnPropertyChanged(nameof(TextDe));
                OnPropertyChanged(nameof(TextFr));
                OnPropertyChanged(nameof(TextIt));
                OnPropertyChanged(nameof(TextEn));
                OnPropertyChanged(nameof(Service));
            }
        }

        public IEnumerable<ServiceTariffType> Tariffs
        {
            get
            {
                return _tariffs;
            }

            set
            {
                if (_tariffs == value)
                    return;

                _tariffs = value;
                OnPropertyChanged(nameof(Tariffs));
            }
        }

        public IEnumerable<DrugCatalogType> Catalogs
        {
            get
            {
                return _catalogs;
            }

            set
            {
                if (_catalogs == value)
                    return;

                _catalogs = value;
                OnPropertyChanged(nameof(Catalogs));
            }
        }

        /// <summary>
        /// Returns null when no service is selected or it has no German text. Setting null on a
        /// language with no entry returns at the ordinal check, so no empty text entity is created.
        /// </summary>
        public string TextDe
        {
            get
            {
                return GetText("de");
            }

            set
            {
                // Ordinal comparison, so a change of case alone ("Tab" to "tab") still counts as a
                // change and is written.
                if (string.Equals(TextDe, value, StringComparison.Ordinal))
                    return;

                // SetText creates the text entity on the first non-null write for this language;
                // later writes only change its Text.
                SetText("de", value);
                OnPropertyChanged(nameof(TextDe));
            }
        }

        public string TextFr
        {
            get
            {
                return GetText("fr");
            }

            set
            {
                if (string.Equals(TextFr, value, StringComparison.Ordinal))
                    return;

                SetText("fr", value);
                OnPropertyChanged(nameof(TextFr));
            }
        }

        public string TextIt
        {
            get
            {
                return GetText("it");
            }

            set
            {
                if (string.Equals(TextIt, value, StringComparison.Ordinal))
                    return;

                SetText("it", value);
                OnPropertyChanged(nameof(TextIt));
            }
        }

        public string TextEn
        {
            get
            {
                return GetText("en");
            }

            set
            {
                if (string.Equals(TextEn, value, StringComparison.Ordinal))
                    return;

                SetText("en", value);
                OnPropertyChanged(nameof(TextEn));
            }
        }

        public bool IsDrugSelected
        {
            get
            {
                return _isDrugSelected;
            }

            set
            {
                if (_isDrugSelected == value)
                    return;

                _isDrugSelected = value;
                OnPropertyChanged(nameof(IsDrugSelected));
            }
        }

        public bool IsConsumableSelected
        {
            get
            {
                return _isConsumableSelected;
            }

            set
            {
                if (_isConsumableSelected == value)
                    return;

                _isConsumableSelected = value;
                OnPropertyChanged(nameof(IsConsumableSelected));
            }
        }

        public bool IsCustomSelected
        {
            get
            {
                return _isCustomSelected;
            }

            set
            {
                if (_isCustomSelected == value)
                    return;

                _isCustomSelected = value;
                OnPropertyChanged(nameof(IsCustomSelected));
            }
        }

        public bool CanCatalog
        {
            get
            {
                return _canCatalog;
            }

            set
            {
                if (_canCatalog == value)
                    return;

                _canCatalog = value;
                OnPropertyChanged(nameof(CanCatalog));
            }
        }

        public ILanguageService LanguageService
        {
            get
            {
                return _languageService;
            }

            private set
            {
                if (_languageService == value)
                    return;

                _languageService = value;
                OnPropertyChanged(nameof(LanguageService));
            }
        }

        public RelayCommand<string> FilterCommand
        {
            get
            {
                return _filterCommand;
            }

            set
            {
                if (_filterCommand == value)
                    return;

                _filterCommand = value;
                OnPropertyChanged(nameof(FilterCommand));
            }
        }

        public RelayCommand NewServiceCommand
        {
            get
            {
                return _newServiceCommand;
            }

            set
            {
                if (_newServiceCommand == value)
                    return;

                _newServiceCommand = value;
                OnPropertyChanged(nameof(NewServiceCommand));
            }
        }

        public AsyncRelayCommand TryDeleteServiceCommand
        {
            get
            {
                return _tryDeleteServiceCommand;
            }

            set
            {
                if (_tryDeleteServiceCommand == value)
                    return;

                _tryDeleteServiceCommand = value;
                OnPropertyChanged(nameof(TryDeleteServiceCommand));
            }
        }

        public RelayCommand<IService> AddPriceCommand
        {
            get
            {
                return _addPriceCommand;
            }

            set
            {
                if (_addPriceCommand == value)
                    return;

                _addPriceCommand = value;
                OnPropertyChanged(nameof(AddPriceCommand));
            }
        }

        public RelayCommand<IServicePrice> RemovePriceCommand
        {
            get
            {
                return _removePriceCommand;
            }

            set
            {
                if (_removePriceCommand == value)
                    return;

                _removePriceCommand = value;
                OnPropertyChanged(nameof(RemovePriceCommand));
            }
        }

        public RelayCommand ToggleActiveCommand
        {
            get
            {
                return _toggleActiveCommand;
            }

            set
            {
                if (_toggleActiveCommand == value)
                    return;

                _toggleActiveCommand = value;
                OnPropertyChanged(nameof(ToggleActiveCommand));
            }
        }

        public AsyncRelayCommand SaveCommand
        {
            get
            {
                return _saveCommand;
            }

            set
            {
                if (_saveCommand == value)
                    return;

                _saveCommand = value;
                OnPropertyChanged(nameof(SaveCommand));
            }
        }

        public RelayCommand ResetCommand
        {
            get
            {
                return _resetCommand;
            }

            set
            {
                if (_resetCommand == value)
                    return;

                _resetCommand = value;
                OnPropertyChanged(nameof(ResetCommand));
            }
        }

        /// <summary>
        /// Constructor used by Ninject; it wires every command to its private handler.
        /// </summary>
        [Inject]
        public ServiceSettingsVM(IAccountingRepository accountingRepository,
                                 IEntityFactory entityFactory,
                                 ILanguageService languageService,
                                 ICacheRepository cacheRepository)
        {
            _accountingRepository = accountingRepository;
            _entityFactory = entityFactory;
            _cacheRepository = cacheRepository;
            LanguageService = languageService;

            Tariffs = Enumeration.GetAll<ServiceTariffType>();
            Catalogs = Enumeration.GetAll<DrugCatalogType>();
            FilterCommand = new RelayCommand<string>(Filter);
            NewServiceCommand = new RelayCommand(NewService);
            TryDeleteServiceCommand = new AsyncRelayCommand(TryDeleteService);
            AddPriceCommand = new RelayCommand<IService>(AddPrice);
            RemovePriceCommand = new RelayCommand<IServicePrice>(RemovePrice);
            ToggleActiveCommand = new RelayCommand(ToggleActive);
            SaveCommand = new AsyncRelayCommand(Save);
            ResetCommand = new RelayCommand(Cancel);
            // Drug is preselected so NewService has a kind to create before the user picks one.
            IsDrugSelected = true;
        }

        /// <summary>
        /// Parameterless constructor for the designer: outside design mode it does nothing, leaving
        /// repositories and commands unset.
        /// </summary>
        public ServiceSettingsVM()
        {
            if (IsInDesignMode)
                GenerateTestData();
        }

        /// <summary>
        /// Wraps LoadServices in the busy flag; the navigation intercept is registered after the
        /// finally block, so it is set even when loading fails.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;

                await LoadServices();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }

            SetNavigationInterceptRepository(_accountingRepository);
        }

        public async Task LoadServices()
        {
            try
            {
                // Each service is converted once here; Filter and the three lists below all reuse
                // this cached list.
                _allServices = (await _accountingRepository.GetServicesForEdit()).Select(AddableConverter.FromServiceNoSource).ToList();

                // Split by the addable's runtime type; an addable that is none of the three types
                // appears in no list.
                Drugs = new ObservableCollection<AddableBase>(_allServices.Where(a => a is DrugAddable).OrderBy(s => s.DisplayText));
                Consumables = new ObservableCollection<AddableBase>(_allServices.Where(a => a is ConsumableAddable).OrderBy(c => c.DisplayText));
                CustomServices = new ObservableCollection<AddableBase>(_allServices.Where(a => a is CustomAddable).OrderBy(c => c.DisplayText));
            }
            catch (Exception ex)
            {
                // Errors are reported here and swallowed, so callers such as Save and Cancel carry
                // on after a failed reload.
                await ChildWindowService.ShowLoadingErrorWindowAsync(ex);
            }
        }

        /// <summary>
        /// Case-insensitive substring match: pattern "asp" keeps "Aspirin", and an empty pattern
        /// keeps everything because Contains("") is true. The selected Service is left untouched
        /// even if it is filtered out.
        /// </summary>
        private void Filter(string pattern)
        {
            Drugs = new ObservableCollection<AddableBase>(_allServices.Where(a => a is DrugAddable)
                                                                      .Where(a => a.DisplayText.ToLower().Contains(pattern.ToLower()))
                                                                      .OrderBy(s => s.DisplayText));

            Consumables = new ObservableCollection<AddableBase>(_allServices.Where(a => a is ConsumableAddable)
                                                                            .Where(a => a.DisplayText.ToLower().Contains(pattern.ToLower()))
                                                                            .OrderBy(c => c.DisplayText));

            CustomServices = new ObservableCollection<AddableBase>(_allServices.Where(a => a is CustomAddable)
                                                                               .Where(a => a.DisplayText.ToLower().Contains(pattern.ToLower()))
                                                                               .OrderBy(c => c.DisplayText));
        }

        /// <summary>
        /// Creates a service of the selected kind with a default tariff and a standard amount of 1,
        /// then selects it.
        /// </summary>
        private void NewService()
        {
            var service = _entityFactory.Create<IService>();

            if (IsDrugSelected)
            {
                service.Type = ServiceType.Drug;
                service.Tariff = ServiceTariffType.PharmaPlus20.Code;
            }
            else if (IsConsumableSelected)
            {
                service.Type = ServiceType.Consumable;
                service.Tariff = ServiceTariffType.Migel.Code;
            }
            else if (IsCustomSelected)
            {
                service.Type = ServiceType.Custom;
                service.Tariff = ServiceTariffType.RemainingUndefinedServicesMedical.Code;
            }
            else
            {
                // Reached only when none of the three selection flags is set.
                throw new NotSupportedException("The type you'd like to create is not supported.".F());
            }

            service.StandardAmount = 1;

            // Assigned before registration and AddPrice so the editor shows the new service at
            // once; it joins the lists only after a Save reloads them.
            Service = service;

            // Registered as pending; Reset calls Cancel, which discards it along with the other
            // pending changes.
            _accountingRepository.Add(Service);

            // A new service has no prices yet, so AddPrice gives it one period from the first of
            // the current month to MaxValue at price zero.
            AddPrice(service);
        }

        /// <summary>
        /// Asks for confirmation, then lets the repository decide whether the service may be
        /// deleted before removing anything.
        /// </summary>
        private async Task TryDeleteService()
        {
            if (Service == null)
                return;

            try
            {
                // Busy is set before the confirmation dialog; the early return after the refusal
                // message still passes through finally and clears it.
                IsBusy = true;

                if (await ChildWindowService.ShowYesNoWindowAsync(Strings.DeleteService, Strings.DeleteServiceMessage))
                {
                    if (!await _accountingRepository.CanDeleteService(Service.Id))
                    {
                        ChildWindowService.ShowMessageWindow(Strings.CantDeleteService, Strings.CantDeleteServiceMessage);
                        return;
                    }

                    // Texts and prices are removed before the service itself, and all removals are
                    // written by the single Save that follows.
                    foreach (var text in Service.ServiceTexts)
                    {
                        _accountingRepository.Remove(text);
                    }

                    foreach (var price in Service.ServicePrices)
                    {
                        _accountingRepository.Remove(price);
                    }

                    _accountingRepository.Remove(Service);
                    await _accountingRepository.Save();
                    // Reloads so the deleted entry disappears from the lists; Service still
                    // references the removed object.
                    await LoadServices();
                }
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Opens a new price period on the first day of the current month that runs to
        /// DateTime.MaxValue. It copies the amount from the period with the latest ValidTo, or uses
        /// zero if there is none. That older period is then closed on the day before. Example:
        /// added on 17 March, the new period is 1 March to MaxValue, and the previous one now ends
        /// on the last day of February. If that period itself starts in the current month or later,
        /// the new one starts on the first day of the month after its start instead.
        /// </summary>
        private void AddPrice(IService service)
        {
            if (service == null)
                return;

            IServicePrice latestPrice = null;

            // OrderByDescending is stable, so the open period ending at MaxValue comes first, and
            // with equal ValidTo values the earlier one in ServicePrices wins.
            latestPrice = service.ServicePrices.OrderByDescending(x => x.ValidTo).FirstOrDefault();

            var newPrice = _entityFactory.Create<IServicePrice>();
            newPrice.ValidFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // A latest period that already starts in this month or later is followed from the
            // first day of the month after its start.
            if (latestPrice != null && latestPrice.ValidFrom >= newPrice.ValidFrom)
                newPrice.ValidFrom = new DateTime(latestPrice.ValidFrom.Year, latestPrice.ValidFrom.Month, 1).AddMonths(1);
            newPrice.ValidTo = DateTime.MaxValue;
            newPrice.Price = latestPrice == null ? decimal.Zero : latestPrice.Price;
            newPrice.ServiceId = service.Id;

            // Attached to the service's own price collection here and registered with the
            // repository below; neither step saves anything.
            service.AddPrice(newPrice);

            // The latest period starts before the new one's month, so closing it the day before
            // keeps its ValidTo on or after its ValidFrom.
            if (latestPrice != null)
                latestPrice.ValidTo = newPrice.ValidFrom.AddDays(-1);

            _accountingRepository.Add(newPrice);
        }

        /// <summary>
        /// Async void because RelayCommand takes a plain action; the removal stays pending until
        /// Save, and Reset can undo it.
        /// </summary>
        private async void RemovePrice(IServicePrice price)
        {
            if (Service == null || price == null)
                return;

            if (await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDelete, Strings.ReallyDeleteMessage))
            {
                // Detached from the service and marked for removal in the repository; the
                // neighbouring period's dates are not adjusted.
                Service.RemovePrice(price);
                _accountingRepository.Remove(price);
            }
        }

        /// <summary>
        /// Validation uses ChildWindowService and, if it fails, returns before the busy flag is
        /// set.
        /// </summary>
        private async Task Save()
        {
            try
            {
                if (!Service.Validate(ChildWindowService))
                    return;

                IsBusy = true;

                // The order matters: the repository is written first, the cache then refreshed
                // from the saved state, and finally the lists reloaded, which also drops any
                // active filter.
                await _accountingRepository.Save();
                await _cacheRepository.UpdateCache();
                await LoadServices();
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Bound to ResetCommand; after confirmation the repository discards pending changes and
        /// the lists are reloaded, while Service keeps its current reference.
        /// </summary>
        private async void Cancel()
        {
            if (await ChildWindowService.ShowResetYesNoWindowAsync())
            {
                _accountingRepository.Cancel();
                await LoadServices();
            }
        }

        private void ToggleActive()
        {
            if (Service == null)
                return;

            // Only flips the flag on the entity; nothing is written until Save.
            Service.IsDeactivated = !Service.IsDeactivated;

            // Same rule as in ServiceChanged: only an active drug can be catalogued, so
            // deactivating a drug turns CanCatalog off.
            CanCatalog = Service.Type == ServiceType.Drug && !Service.IsDeactivated;
        }

        /// <summary>
        /// Looks up the text by exact language code. If none exists, it creates one, attaches it to
        /// the service and registers it with the repository, so each language gets at most one new
        /// entry.
        /// </summary>
        private void SetText(string lang, string text)
        {
            if (Service == null)
                return;

            var serviceText = Service.ServiceTexts.FirstOrDefault(st => st.Language == lang);

            if (serviceText == null)
            {
                serviceText = _entityFactory.Create<IServiceText>();
                serviceText.Language = lang;
                Service.AddText(serviceText);
                _accountingRepository.Add(serviceText);
            }

            serviceText.Text = text;
        }

        private string GetText(string lang)
        {
            // Null-conditional chain: null service or missing language both give null rather than
            // throwing.
            return Service?.ServiceTexts.FirstOrDefault(st => st.Language == lang)?.Text;
        }

        /// <summary>
        /// Raises the text notifications again through the expression overload and recomputes
        /// CanCatalog for the new selection.
        /// </summary>
        private void ServiceChanged(IService value)
        {
            OnPropertyChanged(() => TextDe);
            OnPropertyChanged(() => TextFr);
            OnPropertyChanged(() => TextIt);
            OnPropertyChanged(() => TextEn);

            // When the selection is cleared, CanCatalog keeps its previous value.
            if (value != null)
                CanCatalog = value.Type == ServiceType.Drug && !value.IsDeactivated;
        }

        /// <summary>
        /// Design-time sample of ten drugs with prices and texts; the first is selected so the text
        /// and price bindings have data.
        /// </summary>
        private void GenerateTestData()
        {
            Drugs = new ObservableCollection<AddableBase>(
                    new ServiceBuilder().Drug().WithPrices().WithTexts().Get(10).Select(AddableConverter.FromServiceNoSource));

            Service = Drugs.First().Service;

            IsDrugSelected = true;
        }
    }
}
