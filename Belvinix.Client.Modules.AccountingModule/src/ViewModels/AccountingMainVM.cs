/*
 * Drives the invoice editing screen: it loads one invoice, hosts six child view models that
 * receive this object as their parent, and exposes commands that act on the loaded invoice.
 * LoadData builds the children once, picks the invoice from the navigation parameters or from the
 * selected patient's current invoices, and then notifies the children in a fixed order. Save and
 * Update share the same validation and persistence steps. Save then navigates to the agenda, while
 * Update stores the invoice id in _selectedInvoice and calls LoadData so that the same invoice
 * opens again. The busy flag is copied onto every child that exists.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Common.Async;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Tools;
using Belvinix.Common.ViewModel;
using TestData.Builders;
using AccountingMainAction = Belvinix.Common.Enums.AccountingMainAction;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class AccountingMainVM : ViewModelBase
    {
        #region fields


        /// <summary>
        /// Backing field for IsBusy; the setter returns early when the value is unchanged, so
        /// repeated assignments raise no notification.
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// The invoice being edited; null until GetInvoice returns one, and while it is null
        /// IsReadOnly reports true.
        /// </summary>
        private IInvoiceCh invoice;

        private InvoiceVM invoiceVM;

        private PositionsVM positionsVM;

        private InvoicePositionsVM invoicePositionsVM;

        private BlocksVM blocksVM;

        private DiagnosisVM diagnosisVM;

        private ValidationVM validationVM;

        private AsyncRelayCommand saveCommand;
        private RelayCommand updateCommand;
        private RelayCommand showHistoryCommand;
        private RelayCommand showPdfCommand;
        private AsyncRelayCommand sendInvoiceCommand;
        private AsyncRelayCommand printInvoiceCommand;
        private AsyncRelayCommand reopenInvoiceCommand;
        private RelayCommand changeInvoiceStatusCommand;
        private RelayCommand<string> addEmergencyPositionsCommand;
        private RelayCommand clearInvoiceCommand;
        private AsyncRelayCommand deleteInvoiceCommand;

        /// <summary>
        /// Id handed from Update to the next GetInvoice call. LoadData clears it in its finally
        /// block, so it affects exactly one reload, whether or not that reload succeeds.
        /// </summary>
        private int? _selectedInvoice;

        /// <summary>
        /// Guards LoadData so the child view models are built once per instance, not on every
        /// navigation or reload.
        /// </summary>
        private bool _isInitialized;
        #endregion

        #region properties 

        /// <summary>
        /// BusyChanged, named here, is the method that copies this flag onto the child view models.
        /// </summary>
        [TriggerMethod(nameof(BusyChanged))]
        public override bool IsBusy {
            get => this.isBusy;
            set {
                if (this.isBusy == value) {
                    return;
                }
                this.isBusy = value;
                OnPropertyChanged();
            }
        }

        public bool IsReadOnly
        {
            // The lifted negation keeps a null as null, so a missing invoice or state falls
            // through to true. For example, CanEditInvoice true gives false (editable), false
            // gives true, and a null invoice gives true.
            get { return (!this.Invoice?.CurrentState?.CanEditInvoice) ?? true; }
        }

        public IInvoiceCh Invoice
        {
            get { return this.invoice; }
            set
            {
                // Compared by reference, so assigning a different object with equal content still
                // raises both notifications.
                if (ReferenceEquals(this.invoice, value))
                {
                    return;
                }
                this.invoice = value;
                // IsReadOnly has no setter of its own and is derived from Invoice, so it must be
                // announced whenever the invoice object is replaced.
                OnPropertyChanged(nameof(this.IsReadOnly));
                OnPropertyChanged();
            }
        }

        public InvoiceVM InvoiceVM {
            get {
                return this.invoiceVM;
            }
            set {
                // Assigning the same child again is ignored and raises no PropertyChanged; the
                // other child and command setters below follow the same pattern.
                if (value == this.invoiceVM) {
                    return;
                }
                this.invoiceVM = value;
                OnPropertyChanged();
            }
        }

        public PositionsVM PositionsVM {
            get {
                return this.positionsVM;
            }
            set {
                if (value == this.positionsVM) {
                    return;
                }
                this.positionsVM = value;
                OnPropertyChanged();
            }
        }

        public InvoicePositionsVM InvoicePositionsVM {
            get {
                return this.invoicePositionsVM;
            }
            set {
                if (value == this.invoicePositionsVM) {
                    return;
                }
                this.invoicePositionsVM = value;
                OnPropertyChanged();
            }
        }

        public BlocksVM BlocksVM {
            get {
                return this.blocksVM;
            }
            set {
                if (value == this.blocksVM) {
                    return;
                }
                this.blocksVM = value;
                OnPropertyChanged();
            }
        }

		public DiagnosisVM DiagnosisVM {
			get { return this.diagnosisVM; }
			set {
				if (value == this.diagnosisVM) {
					return;
				}
				this.diagnosisVM = value;
				OnPropertyChanged();
			}
		}

        public ValidationVM ValidationVM {
			get { return this.validationVM; }
			set {
				if (value == this.validationVM) {
					return;
				}
				this.validationVM = value;
				OnPropertyChanged();
			}
		}

        public IAccountingRepository AccountingRepository { get; }

        public IAccountingChildWindowService AccountingChildWindowService { get; }

        public IAccountingBusinessEngine AccountingBusinessEngine { get; }

        public ILanguageService LanguageService { get; }

        public IPatientRepository PatientRepository { get; }

        public ISettingsRepository SettingsRepository { get; }

        public ICacheRepository CacheRepository { get; }

        public IAuthService AuthService { get; }

        public IDocumentService DocumentService { get; }

        public AsyncRelayCommand SaveCommand
        {
            get { return this.saveCommand; }
            set
            {
                if (value == this.saveCommand)
                {
                    return;
                }
                this.saveCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand UpdateCommand
        {
            get { return this.updateCommand; }
            set
            {
                if (value == this.updateCommand)
                {
                    return;
                }
                this.updateCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand ShowHistoryCommand
        {
            get { return this.showHistoryCommand; }
            set
            {
                if (value == this.showHistoryCommand)
                {
                    return;
                }
                this.showHistoryCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand ShowPdfCommand
        {
            get { return this.showPdfCommand; }
            set
            {
                if (value == this.showPdfCommand)
                {
                    return;
                }
                this.showPdfCommand = value;
                OnPropertyChanged();
            }
        }

        public AsyncRelayCommand SendInvoiceCommand
        {
            get { return this.sendInvoiceCommand; }
            set
            {
                if (value == this.sendInvoiceCommand)
                {
                    return;
                }
                this.sendInvoiceCommand = value;
                OnPropertyChanged();
            }
        }

        public AsyncRelayCommand PrintInvoiceCommand
        {
            get { return this.printInvoiceCommand; }
            set
            {
                if (value == this.printInvoiceCommand)
                {
                    return;
                }
                this.printInvoiceCommand = value;
                OnPropertyChanged();
            }
        }

        public AsyncRelayCommand ReopenInvoiceCommand
        {
            get { return this.reopenInvoiceCommand; }
            set
            {
                if (value == this.reopenInvoiceCommand)
                {
                    return;
                }
                this.reopenInvoiceCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand ChangeInvoiceStatusCommand
        {
            get { return this.changeInvoiceStatusCommand; }
            set
            {
                if (value == this.changeInvoiceStatusCommand)
                {
                    return;
                }
                this.changeInvoiceStatusCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand<string> AddEmergencyPositionsCommand
        {
            get { return this.addEmergencyPositionsCommand; }
            set
            {
                if (value == this.addEmergencyPositionsCommand)
                {
                    return;
                }
                this.addEmergencyPositionsCommand = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand ClearInvoiceCommand
        {
            get { return this.clearInvoiceCommand; }
            set
            {
                if (value == this.clearInvoiceCommand)
                {
                    return;
                }
                this.clearInvoiceCommand = value;
                OnPropertyChanged();
            }
        }

        public AsyncRelayCommand DeleteInvoiceCommand
        {
            get { return this.deleteInvoiceCommand; }
            set
            {
                if (value == this.deleteInvoiceCommand)
                {
                    return;
                }
                this.deleteInvoiceCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region ctor 

        /// <summary>
        /// Runtime constructor used by Ninject. It stores the services, wraps each action in a
        /// command, and registers the accounting repository through
        /// SetNavigationInterceptRepository. The child view models are not created here; LoadData
        /// builds them.
        /// </summary>
        [Ninject.InjectAttribute]
        public AccountingMainVM(
            IAccountingRepository accountingRepository,
            IAccountingChildWindowService accountingChildWindowService,
            IAccountingBusinessEngine accountingBusinessEngine,
            IPatientRepository patientRepository,
            ISettingsRepository settingsRepository,
            ICacheRepository cacheRepository,
            ILanguageService languageService,
            IAuthService authService,
            IDocumentService documentService)
        {
            this.AccountingChildWindowService = accountingChildWindowService;
            this.AccountingBusinessEngine = accountingBusinessEngine;
            this.PatientRepository = patientRepository;
            this.SettingsRepository = settingsRepository;
            this.CacheRepository = cacheRepository;
            this.AccountingRepository = accountingRepository;
            this.LanguageService = languageService;
            this.AuthService = authService;
            this.DocumentService = documentService;

            this.SaveCommand = new AsyncRelayCommand(this.Save);
            this.UpdateCommand = new RelayCommand(this.Update);
            this.ShowHistoryCommand = new RelayCommand(this.ShowHistory);
            this.ShowPdfCommand = new RelayCommand(this.ShowPdf);
            this.SendInvoiceCommand = new AsyncRelayCommand(this.SendInvoice);
            this.PrintInvoiceCommand = new AsyncRelayCommand(this.PrintInvoice);
            this.ReopenInvoiceCommand = new AsyncRelayCommand(this.ReopenInvoice);
            this.ChangeInvoiceStatusCommand = new RelayCommand(this.ChangeInvoiceStatus);
            this.AddEmergencyPositionsCommand = new RelayCommand<string>(this.AddEmergencyPositions);
            this.ClearInvoiceCommand = new RelayCommand(this.ClearInvoice);
            this.DeleteInvoiceCommand = new AsyncRelayCommand(this.DeleteInvoice);

            this.SetNavigationInterceptRepository(this.AccountingRepository);
        }

        /// <summary>
        /// Constructor that needs no services. It fills Invoice from test data and can create child
        /// view models through their parameterless constructors. DiagnosisVM is never created on
        /// this path, which is one reason BusyChanged checks each child for null.
        /// </summary>
        public AccountingMainVM(bool createSubs = true)
        {
            this.GenerateTestData();

            if (createSubs) {
                this.InvoicePositionsVM = new InvoicePositionsVM();
                this.InvoiceVM = new InvoiceVM();
                this.PositionsVM = new PositionsVM();
                this.ValidationVM = new ValidationVM();
                this.BlocksVM = new BlocksVM();
            }
        }

        #endregion

        public override async Task LoadData()
        {
            try
            {
                this.IsBusy = true;

                // The children take this object as their parent, so they are created on first
                // load, after the services and navigation context are available.
                if (!this._isInitialized)
                {
                    this._isInitialized = true;

                    this.InvoiceVM = new InvoiceVM(this);
                    this.PositionsVM = new PositionsVM(this);
                    this.InvoicePositionsVM = new InvoicePositionsVM(this);
                    this.BlocksVM = new BlocksVM(this);
                    this.DiagnosisVM = new DiagnosisVM(this);
                    this.ValidationVM = new ValidationVM(this);
                }

                // As the data in the settings vm may have changed we need to reload
                this.PositionsVM.OnNavigatedTo(null);
                this.BlocksVM.OnNavigatedTo(null);

                // The action parameter must be present: unboxing a missing value into the enum
                // throws, and the catch below shows the loading error window. The id is cast to a
                // nullable int, so a null id is accepted here.
                var mode = (AccountingMainAction)this.NavigationContext.Parameters[NavigationParameterNames.AccountingMainAction];
                var id = (int?)NavigationContext.Parameters[NavigationParameterNames.Id];
                this.Invoice = await this.GetInvoice(mode, id);

                // GetInvoice returns null when the user declines to create an invoice or cancels
                // the selection; the screen then leaves for the overview. The finally block still
                // resets the state.
                if (this.Invoice == null)
                {
                    this.NavigationService.ToInvoiceOverview();
                    return;
                }

                // These children read the loaded invoice, so they are notified only after Invoice
                // has been assigned, unlike the two above.
                this.InvoiceVM.OnNavigatedTo(null);
                this.InvoicePositionsVM.OnNavigatedTo(null);
                this.DiagnosisVM.OnNavigatedTo(null);
                this.ValidationVM.OnNavigatedTo(null);
            }
            catch (Exception e)
            {
                this.ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally {
                // Cleared on every exit path, so a stale id from Update can never redirect a
                // later, unrelated navigation.
                this._selectedInvoice = null;
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Resolves which invoice to open. It returns null when there is nothing to open, and that
        /// null sends LoadData to the invoice overview.
        /// </summary>
        private async Task<IInvoiceCh> GetInvoice(AccountingMainAction mode, int? id)
        {
            // A stored selection (set by Update just before it reloads) wins over the navigation
            // mode, so a save-and-reload reopens the invoice being edited without asking again.
            if (mode == AccountingMainAction.OpenInvoiceForEditing || this._selectedInvoice.HasValue)
            {
                if (!id.HasValue && !this._selectedInvoice.HasValue)
                {
                    throw new InvalidOperationException("Invoice ID cannot be null when editing an invoice. Adjust navigation parameters.");
                }
                // A navigation id takes precedence over the stored id when both are present,
                // because of the order of the null-coalescing operands.
                return await this.AccountingRepository.GetInvoiceForEdit(id ?? this._selectedInvoice.Value);
            }

            // Every other mode works from the currently selected patient's current invoices. Zero
            // invoices leads to a prompt to create one, exactly one opens directly, and more than
            // one asks the user to choose.
            var ids = (await this.AccountingRepository.GetCurrentInvoiceIds(this.PatientRepository.SelectedPatientId)).ToList();

            if (!ids.Any())
            {
                var createNew = await this.ChildWindowService.ShowYesNoWindowAsync(Strings.NoInvoiceForPatient, Strings.NoInvoiceForPatienMessage);

                if (createNew)
                {
                    // The new invoice is created first and then loaded by its returned id, so it
                    // opens in the same edit form as any existing invoice.
                    var newInvoiceId = await this.AccountingRepository.CreateNewInvoice(this.PatientRepository.SelectedPatientId);
                    return await this.AccountingRepository.GetInvoiceForEdit(newInvoiceId);
                }

                return null;
            }

            if (ids.Count == 1)
            {
                return await this.AccountingRepository.GetInvoiceForEdit(ids.Single());
            }

            var invoice = await this.AccountingChildWindowService.SelectInvoice();

            if (invoice != null)
            {
                return await this.AccountingRepository.GetInvoiceForEdit(invoice.Id);
            }

            return null;
        }
        /// <summary>
        /// Validates, persists and leaves for today's agenda. Validation runs before IsBusy is set,
        /// so a failed validation never shows the busy state.
        /// </summary>
        private async Task Save()
        {
            var validates = this.Invoice.Validate(this.ChildWindowService);

            // The non-short-circuit & makes every position run Validate even after a failure, so
            // each one can report its own errors. For example, an invalid header with three
            // positions still validates all three, and the overall result is false.
            validates = this.Invoice.InvoicePositions.Aggregate(
                validates,
                (current, ip)
                    => current & ip.Validate(this.ChildWindowService));


            if (!validates)
            {
                await this.ChildWindowService.ShowGenericValidationErrorAsync();
                return;
            }

            try
            {
                this.IsBusy = true;
                // Block order and diagnoses are pushed into the invoice before the repository
                // save, so both are persisted in the same save.
                await this.BlocksVM.UpdateBlockOrder();
                this.DiagnosisVM.ApplyDiagnoses();

                await this.AccountingRepository.Save();
                this.NavigationService.ToAgendaToday();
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
        /// Same validation and save as Save, but the screen stays open: the repository is recycled,
        /// the current id is stored, and LoadData reloads the invoice. Being async void, it returns
        /// to its caller at its first await.
        /// </summary>
        private async void Update()
        {
            var validates = this.Invoice.Validate(this.ChildWindowService);

            validates = this.Invoice.InvoicePositions.Aggregate(
                validates,
                (current, ip)
                    => current & ip.Validate(this.ChildWindowService));


            if (!validates)
            {
                await this.ChildWindowService.ShowGenericValidationErrorAsync();
                return;
            }

            try
            {
                this.IsBusy = true;
                await this.BlocksVM.UpdateBlockOrder();
                this.DiagnosisVM.ApplyDiagnoses();

                await this.AccountingRepository.Save();
                // Recycle runs after the save succeeds. Invoice is still the old object
                // afterwards, so its Id can be read on the next line.
                this.AccountingRepository.Recycle();
                this._selectedInvoice = this.Invoice.Id;
                // LoadData catches its own errors and shows the loading error window, so failures
                // during the reload do not reach the catch below. LoadData also resets IsBusy, and
                // the finally block here resets it again.
                await this.LoadData();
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
        /// Children are created lazily in LoadData, and DiagnosisVM is not created by the
        /// parameterless constructor, so each child is checked for null before the flag is copied.
        /// </summary>
        private void BusyChanged()
        {
            if (this.DiagnosisVM != null)
            {
                this.DiagnosisVM.IsBusy = this.IsBusy;
            }

            if (this.BlocksVM != null)
            {
                this.BlocksVM.IsBusy = this.IsBusy;
            }

            if (this.InvoicePositionsVM != null)
            {
                this.InvoicePositionsVM.IsBusy = this.IsBusy;
            }

            if (this.InvoiceVM != null)
            {
                this.InvoiceVM.IsBusy = this.IsBusy;
            }

            if (this.PositionsVM != null)
            {
                this.PositionsVM.IsBusy = this.IsBusy;
            }

            if (this.ValidationVM != null)
            {
                this.ValidationVM.IsBusy = this.IsBusy;
            }
        }

        private async void ShowHistory()
        {
            await this.AccountingChildWindowService.ShowInvoiceHistory(this.Invoice.Id);
        }

        /// <summary>
        /// The repository is passed along with the invoice id. Any failure is shown in a
        /// PDF-specific error window rather than the saving error window.
        /// </summary>
        private async void ShowPdf()
        {
            try
            {
                this.IsBusy = true;
                await this.AccountingChildWindowService.ShowPdfAsync(this.Invoice.Id, this.AccountingRepository);
            }
            catch (Exception e)
            {
                this.ChildWindowService.ShowErrorWindow(Strings.PdfNotDisplayable, Strings.PdfNotDisplayableMessage, e);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        private async Task SendInvoice()
        {
            try
            {
                this.IsBusy = true;
                // The current UI language is sent as an ISO string alongside the invoice id.
                await this.AccountingRepository.SendInvoice(this.Invoice.Id, this.LanguageService.CurrentLanguageStringIso);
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

        private async Task PrintInvoice()
        {
            try
            {
                this.IsBusy = true;
                // The document is shown only after the print call returns; if printing throws,
                // ShowInvoice is skipped and the saving error window appears instead.
                await this.AccountingRepository.PrintInvoice(this.Invoice.Id, this.LanguageService.CurrentLanguageStringIso);
                await this.DocumentService.ShowInvoice(this.Invoice.Id);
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

        private async Task ReopenInvoice()
        {
            try
            {
                this.IsBusy = true;
                // Only the repository call runs here; this method does not reload the invoice or
                // navigate away.
                await this.AccountingRepository.ReopenInvoice(this.Invoice.Id);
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
        /// The chosen status is applied to the invoice, added to the repository and then saved and
        /// reloaded through Update. A cancelled dialog, or one left on Undefined, gives no status
        /// and changes nothing.
        /// </summary>
        private async void ChangeInvoiceStatus()
        {
            var status = await this.AccountingChildWindowService.ShowManualStatusChange(this.Invoice.State);
            if (status == null)
            {
                return;
            }

            this.AccountingBusinessEngine.ChangeInvoiceStatus(this.Invoice, status);
            this.AccountingRepository.Add(status);

            // Update is started without being awaited. It validates the invoice first, so if
            // validation fails the status is already applied and added in memory but is not saved.
            this.Update();
        }

        private async void AddEmergencyPositions(string typeString)
        {
            // The command parameter arrives as text. A value that is not an integer leaves typeInt
            // null, and that null is passed on to FromValue unchanged; for example, "2" becomes 2.
            int res;
            int? typeInt = null;

            if (int.TryParse(typeString, out res))
            {
                typeInt = res;
            }


            var code = Enumeration.FromValue<EmergencyFlatRateType>(typeInt);

            // The user is offered only the dates that already carry positions; GroupBy collapses
            // duplicates, so each date appears once. Cancelling yields null and nothing is
            // generated.
            var date = await this.AccountingChildWindowService.SelectDate(this.InvoicePositionsVM.InvoicePositions.GroupBy(x => x.Date).Select(x => x.Key));
            if (!date.HasValue)
            {
                return;
            }


            try
            {
                this.IsBusy = true;
                await this.AccountingRepository.GenerateEmergencyInvoicePositions(this.Invoice.Id, date.Value, code);
                // The generated positions are saved and reloaded through Update, which is started
                // without being awaited and runs its own validation first.
                this.Update();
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

        private void ClearInvoice()
        {
            // ToList takes a snapshot first, because each removal changes the collection being
            // enumerated. Removal goes through the positions view model's own command rather than
            // editing the collection directly.
            foreach (var ip in this.InvoicePositionsVM.InvoicePositions.ToList())
            {
                this.InvoicePositionsVM.RemoveInvoicePositionCommand.Execute(ip);
            }
        }

        private async Task DeleteInvoice()
        {
            try
            {
                // The confirmation is asked before IsBusy is set, so declining returns with the
                // busy state untouched.
                var really = await this.ChildWindowService.ShowReallyDeleteWindowAsync();

                if (!really)
                {
                    return;
                }

                this.IsBusy = true;
                await this.AccountingRepository.DeleteInvoice(this.Invoice.Id);
                // Navigation happens only if the delete call returned without throwing; on failure
                // the user stays on the screen and sees the saving error window.
                this.NavigationService.ToInvoiceOverview();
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


        #region helper

        /// <summary>
        /// Builds an invoice with biller and patient ids of 1, so the parameterless constructor has
        /// an invoice to show without any repository.
        /// </summary>
        private void GenerateTestData()
        {
            this.Invoice = new InvoiceBuilder()
                .With(x => x.BillerId = 1)
                .With(x => x.PatientId = 1)
                .Get();
        }
        #endregion
    }
}
