/*
 * Lists invoices that have already been reminded and offers per-row commands to open the invoice,
 * select its patient or send another reminder. LoadData and the reminder flow both go through
 * GetSummaries, which replaces SearchResult with the repository's list and reports load failures
 * in an error window instead of throwing. Edit and Select set the patient repository's
 * SelectedPatientId from the row, and Edit then navigates to the invoice editor. IsBusy is raised
 * around repository calls and cleared in finally blocks, so a failure also resets it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Enums;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
  
  public class RemindedVM : ViewModelBase
  {
    #region Properties
    private IEnumerable<IRemindedInvoiceSummary> _searchResult;
    public IEnumerable<IRemindedInvoiceSummary> SearchResult { get { return _searchResult; } set { if (_searchResult == value) return; _searchResult = value; OnPropertyChanged("SearchResult"); } }

    private readonly IPatientRepository _patientRepository;
    private readonly IAccountingRepository _accountingRepository;

    private ILanguageService _languageService;
    public ILanguageService LanguageService { get { return _languageService; } private set { if (_languageService == value) return; _languageService = value; OnPropertyChanged("LanguageService"); } }

    private RelayCommand<IRemindedInvoiceSummary> _editInvoiceCommand;
    public RelayCommand<IRemindedInvoiceSummary> EditInvoiceCommand { get { return _editInvoiceCommand; } set { if (_editInvoiceCommand == value) return; _editInvoiceCommand = value; OnPropertyChanged("EditInvoiceCommand"); } }

    private RelayCommand<IRemindedInvoiceSummary> _selectPatientCommand;
    public RelayCommand<IRemindedInvoiceSummary> SelectPatientCommand { get { return _selectPatientCommand; } set { if (_selectPatientCommand == value) return; _selectPatientCommand = value; OnPropertyChanged("SelectPatientCommand"); } }

    private RelayCommand<IRemindedInvoiceSummary> _remindCommand;
    public RelayCommand<IRemindedInvoiceSummary> RemindCommand { get { return _remindCommand; } set { if (_remindCommand == value) return; _remindCommand = value; OnPropertyChanged("RemindCommand"); } }

    #endregion
    #region Konstruktor

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    [Inject]
    public RemindedVM(IPatientRepository patientRepository,
        IAccountingRepository accountingRepository,
        ILanguageService languageService)
    {
      _patientRepository = patientRepository;
      _accountingRepository = accountingRepository;
      LanguageService = languageService;

      EditInvoiceCommand = new RelayCommand<IRemindedInvoiceSummary>(Edit);
      SelectPatientCommand = new RelayCommand<IRemindedInvoiceSummary>(Select);
      RemindCommand = new RelayCommand<IRemindedInvoiceSummary>(Remind);
    }

    /// <summary>
    /// Designkonstruktor
    /// </summary>
    public RemindedVM()
    {
      // Leaves both repositories unset; sample rows are produced only when running in the
      // designer.
      if (IsInDesignMode)
      {
        GenerateTestData();
      }
    }

    #endregion

    /// <summary>
    /// Loads the data this VM needs. Called after the View has been loaded and shone on the monitor
    /// </summary>
    public override async Task LoadData()
    {
      await GetSummaries();
    }

    public async Task GetSummaries()
    {
      // Set before the try so that the finally always pairs with it.
      IsBusy = true;
      try
      {
        // Replaces the whole sequence rather than adding to it, so the setter raises a change
        // notification for the new list.
        SearchResult = await _accountingRepository.GetRemindedInvoices();
      }
      catch (Exception ex)
      {
        // Errors are shown and swallowed, and SearchResult keeps its previous value.
        ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
      }
      finally
      {
        IsBusy = false;
      }
    }

    /// <summary>
    /// Declared async void because it runs as a command handler; nothing awaits it, so every
    /// exception has to be caught here.
    /// </summary>
    private async void Remind(IRemindedInvoiceSummary summary)
    {
      try
      {
        var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.Reminding, Strings.ConfirmReminding);
        // Declining the dialog sends nothing, and the finally still resets IsBusy.
        if (result)
        {
          IsBusy = true;
          // Passes the current UI culture name, such as "de-DE", along with the invoice id.
          await _accountingRepository.RemindInvoice(summary.InvoiceId, Thread.CurrentThread.CurrentUICulture.ToString());
          ChildWindowService.ShowSuccessWindow(Strings.RemindingSuccessful, Strings.ReminderSentSuccessful);
          // Reloading lists the reminder just sent; GetSummaries clears IsBusy in its own finally
          // before this method's finally runs.
          await GetSummaries();
        }
      }
      catch (Exception exception)
      {
        // Failures while reminding are reported in the saving error window, not the loading one.
        ChildWindowService.ShowSavingErrorWindow(exception, LogLevel.Error);
      }
      finally
      {
        IsBusy = false;
      }
    }

    private void Edit(IRemindedInvoiceSummary summary)
    {
      // The patient is selected before navigating, so the selection is in place when the editor
      // opens.
      _patientRepository.SelectedPatientId = summary.PatientId;
      NavigationService.ToEditInvoice(summary.InvoiceId);
    }

    private void Select(IRemindedInvoiceSummary summary)
    {
      _patientRepository.SelectedPatientId = summary.PatientId;
    }

    private void GenerateTestData()
    {
      // NBuilder creates ten RemindedInvoiceSummary objects with generated property values.
      SearchResult = Builder<RemindedInvoiceSummary>.CreateListOfSize(10).Build();
    }
  }
}
