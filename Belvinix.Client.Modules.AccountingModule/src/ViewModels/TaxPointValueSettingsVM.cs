using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Async;
using Common.Enums;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    /// <summary>
    ///     View Model für die Einstellungen des Taxpunktwerts.
    /// </summary>
    public class TaxPointValueSettingsVM : ViewModelBase
    {
        #region fields

        private ObservableCollection<ITaxPointValue> _taxPointValues;
        private ITaxPointValue _taxPointValue;
        private IEnumerable<CantonType> _cantons;
        private IEnumerable<BillingLawType> _billingLaws;
        private readonly IAccountingRepository _accountingRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly ICacheRepository _cacheRepository;
        private RelayCommand _addCommand;
        private RelayCommand<ITaxPointValue> _deleteCommand;
        private AsyncRelayCommand _saveCommand;
        private RelayCommand _cancelCommand;

        #endregion

        #region constructors and destructors

        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="TaxPointValueSettingsVM"/> Klasse.
        /// </summary>
        public TaxPointValueSettingsVM(IAccountingRepository accountingRepository, IEntityFactory entityFactory, ICacheRepository cacheRepository)
        {
            _accountingRepository = accountingRepository;
            _entityFactory = entityFactory;
            _cacheRepository = cacheRepository;

            AddCommand = new RelayCommand(Add);
            DeleteCommand = new RelayCommand<ITaxPointValue>(Delete);
            SaveCommand = new AsyncRelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TaxPointValueSettingsVM" /> Klasse.
        /// </summary>
        public TaxPointValueSettingsVM()
        {
            // The parameterless constructor exists for the designer; outside design mode it leaves
            // repositories and commands null.
            if(IsInDesignMode)
                GenerateTestData();
        }

        #endregion

        #region properties

        /// <summary>
        ///     Gets or sets the taxpoints.
        /// </summary>
        public ObservableCollection<ITaxPointValue> TaxPointValues { get { return _taxPointValues; } set { if(_taxPointValues != value) { _taxPointValues = value;OnPropertyChanged("TaxPointValues"); }}}

        /// <summary>
        ///     Gets or sets the selected taxpoint.
        /// </summary>
        public ITaxPointValue TaxPointValue { get { return _taxPointValue; } set { if(_taxPointValue != value) { _taxPointValue = value;OnPropertyChanged("TaxPointValue"); }}}

        /// <summary>
        ///     Gets the available cantons.
        /// </summary>
        public IEnumerable<CantonType> Cantons { get { return _cantons; } set { if(_cantons != value) { _cantons = value;OnPropertyChanged("Cantons"); }}}

        /// <summary>
        ///     Gets the available billings laws.
        /// </summary>
        public IEnumerable<BillingLawType> BillingLaws { get { return _billingLaws; } set { if(_billingLaws != value) { _billingLaws = value;OnPropertyChanged("BillingLaws"); }}}

        /// <summary>
        ///     Gets or sets the command for the add button.
        /// </summary>
        public RelayCommand AddCommand { get { return _addCommand; } set { if(_addCommand != value) { _addCommand = value;OnPropertyChanged("AddCommand"); }}}

        /// <summary>
        ///     Gets or sets the command for the delete button.
        /// </summary>
        public RelayCommand<ITaxPointValue> DeleteCommand { get { return _deleteCommand; } set { if(_deleteCommand != value) { _deleteCommand = value;OnPropertyChanged("DeleteCommand"); }}}

        /// <summary>
        ///     Gets or sets the command for the save button.
        /// </summary>
        public AsyncRelayCommand SaveCommand { get { return _saveCommand; } set { if(_saveCommand != value) { _saveCommand = value;OnPropertyChanged("SaveCommand"); }}}

        /// <summary>
        ///     Gets or sets the command for the cancel button.
        /// </summary>
        public RelayCommand CancelCommand { get { return _cancelCommand; } set { if(_cancelCommand != value) { _cancelCommand = value;OnPropertyChanged("CancelCommand"); }}}

        #endregion

        #region methods

        /// <summary>
        ///     Lädt die Taxpunkt Werte.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;

                var taxpointvalues = await _accountingRepository.GetAll<ITaxPointValue>();
                TaxPointValues = new ObservableCollection<ITaxPointValue>(taxpointvalues);
                Cantons = Enumeration.GetAll<CantonType>();
                BillingLaws = Enumeration.GetAll<BillingLawType>();

                // The template is created last so the collections it is bound next to are already
                // loaded.
                CreateTaxPointValue();
            }
            catch(Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e, LogLevel.Exception);
            }
            finally
            {
                // IsBusy is reset even when loading fails, so the screen never stays locked.
                IsBusy = false;
            }
        }

        /// <summary>
        ///     Erstellt die Vorlage für einen neuen Taxpunkt.
        /// </summary>
        private void CreateTaxPointValue()
        {
            var newTaxPoint = _entityFactory.Create<ITaxPointValue>();
            newTaxPoint.BillingLaw = BillingLawType.Kvg.Value;
            // The canton is left unset so the user has to pick one before the entry can pass
            // validation.
            newTaxPoint.Canton = null;
            // New values start on the first day of the current month, e.g. on 17 March the
            // template gets 1 March.
            newTaxPoint.ValidFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // DateTime.MaxValue stands for an open-ended validity.
            newTaxPoint.ValidTo = DateTime.MaxValue;
            newTaxPoint.Value = 0;

            TaxPointValue = newTaxPoint;
        }

        /// <summary>
        ///     Fügt einen neuen Taxpoint der Liste hinzu.
        /// </summary>
        private void Add()
        {
            // Invalid input leaves the template in place so the user can correct it; nothing is
            // added to the list or the repository.
            if(!TaxPointValue.Validate(ChildWindowService))
                return;

            // The template object itself goes into the list and the repository, so a fresh
            // template must be created afterwards or further edits would change the added entry.
            TaxPointValues.Add(TaxPointValue);

            _accountingRepository.Add(TaxPointValue);

            CreateTaxPointValue();
        }

        /// <summary>
        ///     Löscht einen Taxpunkt.
        /// </summary>
        /// <param name="tpv">Der zu löschende Taxpunkt.</param>
        private async void Delete(ITaxPointValue tpv)
        {
            var delete = await ChildWindowService.ShowYesNoWindowAsync("Möchten Sie den Taxpunktwert wirklich löschen?", "Dies hat Einflüsse auf die Bewertung alter Belege!");
            if(delete)
            {
                // Removal from the list and the repository happens only after the user confirms,
                // because deleting a value affects how older documents are valued.
                TaxPointValues.Remove(tpv);
                _accountingRepository.Remove(tpv);
            }
        }

        /// <summary>
        /// Speichert den Taxpunkt Wert
        /// </summary>
        /// <returns>
        /// Ein <see cref="T:System.Threading.Tasks.Task"/> mit dem Ergebnis des Lade Verfahrens.
        /// </returns>
        private async Task Save()
        {
            try
            {
                // Every entry is validated, including ones loaded unchanged, so an invalid stored
                // row blocks any save until it is fixed or deleted; the generic error follows the
                // per-item messages Validate may show.
                if(!TaxPointValues.All(x => x.Validate(ChildWindowService)))
                {
                    ChildWindowService.ShowGenericValidationError();
                    return;
                }

                // IsBusy is set only after validation, so a validation failure never shows the
                // busy state.
                IsBusy = true;

                // The cache is refreshed only after the repository save succeeds; if Save throws,
                // UpdateCache is skipped and the error window is shown.
                await _accountingRepository.Save();
                await _cacheRepository.UpdateCache();
            }
            catch(Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e, LogLevel.Exception);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        ///     Verworft die Änderungen.
        /// </summary>
        private async void Cancel()
        {
            // Pending repository changes are discarded first, then everything is reloaded, so the
            // list matches the stored state and a new template replaces any half-edited one.
            _accountingRepository.Cancel();
            await LoadData();
        }

        /// <summary>
        ///     Generiert Test Daten.
        /// </summary>
        private void GenerateTestData()
        {
            // NBuilder fills five entities with generated sample values for the designer preview.
            TaxPointValues = new ObservableCollection<ITaxPointValue>(Builder<TaxPointValue>.CreateListOfSize(5).Build());
            // The first sample gets billing law 0 so the preview shows a differing law value.
            TaxPointValues.First().BillingLaw = 0;
            TaxPointValue = TaxPointValues.First();
            Cantons = Enumeration.GetAll<CantonType>();
            BillingLaws = Enumeration.GetAll<BillingLawType>();
        }

        #endregion
    }
}
