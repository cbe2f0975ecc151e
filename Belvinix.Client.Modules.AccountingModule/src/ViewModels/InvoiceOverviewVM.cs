/*
 * Loads the selected patient's invoice summaries, sorts them into seven fixed status panels, and
 * switches which panels are visible. LoadData replaces each panel's collection with the invoices
 * of that panel's status, newest status date first, then hides the empty panels.
 * ChangeInvoiceStatus stores a new status and then reruns LoadData, so the panels always show the
 * stored state rather than the dragged one. ShowAllPanels and ShowOnlyNonEmpty only flip IsVisible
 * on the same panel instances that the Open…Deleted properties expose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    /// <summary>
    /// The selected patient's invoices as cards in one panel per status. Dropping a card on another
    /// panel changes the invoice's status; while a card is dragged every panel shows, otherwise only
    /// the panels that hold cards.
    /// </summary>
    public class InvoiceOverviewVM : ViewModelBase
    {
        private readonly IAccountingRepository _accountingRepository;
        private readonly IPatientRepository _patientRepository;

        public InvoiceOverviewVM(IAccountingRepository accountingRepository, IPatientRepository patientRepository)
        {
            _accountingRepository = accountingRepository;
            _patientRepository = patientRepository;
            // Property initializers run before the constructor body, so the seven panels already
            // exist here. Panels holds those same instances, so loading through Panels updates
            // what the named properties show, and this order is the order of loading and
            // visibility checks.
            Panels = new[] { Open, Incorrect, Sent, Reminded, Rejected, Paid, Deleted };
            // The command gets the card's summary and navigates to the invoice editor by its Id.
            EditInvoiceCommand = new RelayCommand<IInvoiceSummary>(s => NavigationService.ToEditInvoice(s.Id));
        }

        public InvoiceStatusPanel Open { get; } = new InvoiceStatusPanel(InvoiceStatusType.Open);
        public InvoiceStatusPanel Incorrect { get; } = new InvoiceStatusPanel(InvoiceStatusType.Incorrect);
        public InvoiceStatusPanel Sent { get; } = new InvoiceStatusPanel(InvoiceStatusType.Sent);
        public InvoiceStatusPanel Reminded { get; } = new InvoiceStatusPanel(InvoiceStatusType.Reminded);
        public InvoiceStatusPanel Rejected { get; } = new InvoiceStatusPanel(InvoiceStatusType.Rejected);
        public InvoiceStatusPanel Paid { get; } = new InvoiceStatusPanel(InvoiceStatusType.Paid);
        public InvoiceStatusPanel Deleted { get; } = new InvoiceStatusPanel(InvoiceStatusType.Deleted);

        public IEnumerable<InvoiceStatusPanel> Panels { get; }

        public RelayCommand<IInvoiceSummary> EditInvoiceCommand { get; }

        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;
                // The result is turned into a list once, so the seven panel filters below all run
                // over the same list.
                var summaries = (await _accountingRepository.GetSummariesForPatient(_patientRepository.SelectedPatientId)).ToList();
                foreach (var panel in Panels)
                {
                    // Each panel gets a new collection, which raises the Invoices change. An
                    // invoice whose status matches none of the seven panels shows nowhere, and an
                    // empty list leaves every panel empty.
                    panel.Invoices = new ObservableCollection<IInvoiceSummary>(
                        summaries.Where(s => s.InvoiceStatus == panel.Status).OrderByDescending(s => s.StatusDate));
                }
                // Load always ends in the non-dragging layout: for example, with invoices only in
                // Open and Paid, just those two panels show.
                ShowOnlyNonEmpty();
            }
            catch (Exception ex)
            {
                // On failure each panel keeps the collection it had before.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Moves the invoice to the status of the panel it was dropped on and reloads the panels.
        /// </summary>
        public async Task ChangeInvoiceStatus(IInvoiceSummary summary, InvoiceStatusType status)
        {
            // A null summary, or a drop on the card's own panel, stores nothing and skips the
            // reload.
            if (summary == null || summary.InvoiceStatus == status)
                return;

            try
            {
                IsBusy = true;
                await _accountingRepository.UpdateInvoiceStatus(summary.Id, status, null);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }

            // The reload runs after the catch, so a failed update also reloads and the card goes
            // back to the panel of its stored status.
            await LoadData();
        }

        public void ShowAllPanels()
        {
            foreach (var panel in Panels)
                panel.IsVisible = true;
        }

        public void ShowOnlyNonEmpty()
        {
            foreach (var panel in Panels)
                panel.IsVisible = panel.Invoices.Any();
        }
    }

    /// <summary>
    /// One status column of the invoice overview.
    /// </summary>
    public class InvoiceStatusPanel : GalaSoft.MvvmLight.ObservableObject
    {
        /// <summary>
        /// Starts empty so that bindings and ShowOnlyNonEmpty have a collection before the first
        /// load.
        /// </summary>
        private ObservableCollection<IInvoiceSummary> _invoices = new ObservableCollection<IInvoiceSummary>();
        private bool _isVisible;

        public InvoiceStatusPanel(InvoiceStatusType status)
        {
            Status = status;
        }

        public InvoiceStatusType Status { get; }

        public ObservableCollection<IInvoiceSummary> Invoices
        {
            get { return _invoices; }
            // MvvmLight's Set raises PropertyChanged only when the new value differs from the
            // stored one.
            set { Set(ref _invoices, value); }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { Set(ref _isVisible, value); }
        }
    }
}
