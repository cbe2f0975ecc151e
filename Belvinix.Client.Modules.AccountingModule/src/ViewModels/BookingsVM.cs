/*
 * Drives a screen for booking invoice payments, either by reading a chosen payment file or by
 * entering a single payment by hand, and for paging through the resulting bookings. Commands wired
 * in the injecting constructor call private methods that set IsBusy, talk to the accounting,
 * patient and cache repositories, and report failures through ChildWindowService. Both booking
 * paths end in Refresh, which builds a new Filter, resets PaymentDate and reloads the doctors and
 * the current page of bookings. The view model keeps CurrentPage one-based while the filter's
 * PageIndex is zero-based, and GetBookings converts between the two. Each computed Can* property
 * is re-announced from the setters of the values it depends on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Extensions;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.AccountingModule.Tools;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
	public class BookingsVM : ViewModelBase
	{
		private FileInfo _fileInfo;
		private int _invoiceNumber;
		private decimal _amount;
		private DateTime _paymentDate;
		private string _comment;
		private IInvoiceBookingSummary _bookingSummary;
		private int _currentPage;
		private int _pageCount;
		private IInvoiceBookingFilter _filter;
		private IEnumerable<IDoctor> _doctors;
		private IEnumerable<BookingReadingType> _bookingReadingTypes;
		private ILanguageService _languageService;
		/// <summary>
		/// The factory and repositories are set once in the injecting constructor and never
		/// replaced afterwards.
		/// </summary>
		private readonly IEntityFactory _entityFactory;
		private readonly IAccountingRepository _accountingRepository;
		private readonly IPatientRepository _patientRepository;
		private readonly ICacheRepository _cacheRepository;
		private global::Common.Async.AsyncRelayCommand _bookCommand;
		private global::Common.Async.AsyncRelayCommand _bookManuallyCommand;
		private RelayCommand _browseCommand;
		private RelayCommand _firstCommand;
		private RelayCommand _previousCommand;
		private RelayCommand _nextCommand;
		private RelayCommand _lastCommand;
		private RelayCommand<string> _changePageCommand;
		private RelayCommand _filterCommand;
		private global::Common.Async.AsyncRelayCommand<IInvoiceBooking> _editInvoiceCommand;
		private global::Common.Async.AsyncRelayCommand<IInvoiceBooking> _selectPatientCommand;

		/// <summary>
		/// True once a file with a non-blank name is chosen; whether the file still exists is
		/// checked only later, in Book.
		/// </summary>
		public bool CanBook
		{
			get
			{
				return !string.IsNullOrWhiteSpace(FileInfo?.Name);
			}
		}

		/// <summary>
		/// All three inputs are required. For example, Comment "x" with InvoiceNumber 5 and Amount
		/// 0 still gives false, and a negative Amount also fails.
		/// </summary>
		public bool CanBookManually
		{
			get
			{
				return (!string.IsNullOrWhiteSpace(Comment) && InvoiceNumber > 0 && Amount > 0);
			}
		}

		/// <summary>
		/// With CurrentPage 1 and PageCount 8, this is false and CanForwards is true. On page 8
		/// both flip. CurrentPage's setter announces both properties, while PageCount's setter
		/// announces only CanForwards.
		/// </summary>
		public bool CanBackwards
		{
			get
			{
				return CurrentPage > 1;
			}
		}

		public bool CanForwards
		{
			get
			{
				return CurrentPage < PageCount;
			}
		}

		public FileInfo FileInfo {
			get
			{
				return _fileInfo;
			}
			set
			{
				// This compares references, so assigning a new FileInfo for the same path still
				// counts as a change and raises both notifications.
				if ((object)_fileInfo == (object)value)
				{
					return;
				}
				_fileInfo = value;
				OnPropertyChanged("CanBook");
				OnPropertyChanged("FileInfo");
			}
		}

		public int InvoiceNumber {
			get
			{
				return _invoiceNumber;
			}
			set
			{
				if (_invoiceNumber == value)
				{
					return;
				}
				_invoiceNumber = value;
				OnPropertyChanged("CanBookManually");
				OnPropertyChanged("InvoiceNumber");
			}
		}

		public decimal Amount {
			get
			{
				return _amount;
			}
			set
			{
				if (decimal.Equals(_amount, value))
				{
					return;
				}
				_amount = value;
				OnPropertyChanged("CanBookManually");
				OnPropertyChanged("Amount");
			}
		}

		public DateTime PaymentDate {
			get
			{
				return _paymentDate;
			}
			set
			{
				if (DateTime.Equals(_paymentDate, value))
				{
					return;
				}
				_paymentDate = value;
				OnPropertyChanged("PaymentDate");
			}
		}

		public string Comment {
			get
			{
				return _comment;
			}
			set
			{
				// Ordinal comparison, so a change in letter case alone counts as a new value and
				// re-evaluates CanBookManually.
				if (string.Equals(_comment, value, StringComparison.Ordinal))
				{
					return;
				}
				_comment = value;
				OnPropertyChanged("CanBookManually");
				OnPropertyChanged("Comment");
			}
		}

		public IInvoiceBookingSummary BookingSummary {
			get
			{
				return _bookingSummary;
			}
			set
			{
				if ((object)_bookingSummary == (object)value)
				{
					return;
				}
				_bookingSummary = value;
				OnPropertyChanged("BookingSummary");
			}
		}

		public int CurrentPage {
			get
			{
				return _currentPage;
			}
			set
			{
				if (_currentPage == value)
				{
					return;
				}
				_currentPage = value;
				OnPropertyChanged("CanBackwards");
				OnPropertyChanged("CanForwards");
				OnPropertyChanged("CurrentPage");
			}
		}

		public int PageCount {
			get
			{
				return _pageCount;
			}
			set
			{
				if (_pageCount == value)
				{
					return;
				}
				_pageCount = value;
				OnPropertyChanged("CanForwards");
				OnPropertyChanged("PageCount");
			}
		}

		public IInvoiceBookingFilter Filter {
			get
			{
				return _filter;
			}
			set
			{
				if ((object)_filter == (object)value)
				{
					return;
				}
				_filter = value;
				OnPropertyChanged("Filter");
			}
		}

		public IEnumerable<IDoctor> Doctors {
			get
			{
				return _doctors;
			}
			set
			{
				if ((object)_doctors == (object)value)
				{
					return;
				}
				_doctors = value;
				OnPropertyChanged("Doctors");
			}
		}

		public IEnumerable<BookingReadingType> BookingReadingTypes {
			get
			{
				return _bookingReadingTypes;
			}
			set
			{
				if ((object)_bookingReadingTypes == (object)value)
				{
					return;
				}
				_bookingReadingTypes = value;
				OnPropertyChanged("BookingReadingTypes");
			}
		}

		public ILanguageService LanguageService {
			get
			{
				return _languageService;
			}
			private set
			{
				if ((object)_languageService == (object)value)
				{
					return;
				}
				_languageService = value;
				OnPropertyChanged("LanguageService");
			}
		}

		public global::Common.Async.AsyncRelayCommand BookCommand {
			get
			{
				return _bookCommand;
			}
			set
			{
				if ((object)_bookCommand == (object)value)
				{
					return;
				}
				_bookCommand = value;
				OnPropertyChanged("BookCommand");
			}
		}

		public global::Common.Async.AsyncRelayCommand BookManuallyCommand {
			get
			{
				return _bookManuallyCommand;
			}
			set
			{
				if ((object)_bookManuallyCommand == (object)value)
				{
					return;
				}
				_bookManuallyCommand = value;
				OnPropertyChanged("BookManuallyCommand");
			}
		}

		public RelayCommand BrowseCommand {
			get
			{
				return _browseCommand;
			}
			set
			{
				if ((object)_browseCommand == (object)value)
				{
					return;
				}
				_browseCommand = value;
				OnPropertyChanged("BrowseCommand");
			}
		}

		public RelayCommand FirstCommand {
			get
			{
				return _firstCommand;
			}
			set
			{
				if ((object)_firstCommand == (object)value)
				{
					return;
				}
				_firstCommand = value;
				OnPropertyChanged("FirstCommand");
			}
		}

		public RelayCommand PreviousCommand {
			get
			{
				return _previousCommand;
			}
			set
			{
				if ((object)_previousCommand == (object)value)
				{
					return;
				}
				_previousCommand = value;
				OnPropertyChanged("PreviousCommand");
			}
		}

		public RelayCommand NextCommand {
			get
			{
				return _nextCommand;
			}
			set
			{
				if ((object)_nextCommand == (object)value)
				{
					return;
				}
				_nextCommand = value;
				OnPropertyChanged("NextCommand");
			}
		}

		public RelayCommand LastCommand {
			get
			{
				return _lastCommand;
			}
			set
			{
				if ((object)_lastCommand == (object)value)
				{
					return;
				}
				_lastCommand = value;
				OnPropertyChanged("LastCommand");
			}
		}

		public RelayCommand<string> ChangePageCommand {
			get
			{
				return _changePageCommand;
			}
			set
			{
				if ((object)_changePageCommand == (object)value)
				{
					return;
				}
				_changePageCommand = value;
				OnPropertyChanged("ChangePageCommand");
			}
		}

		public RelayCommand FilterCommand {
			get
			{
				return _filterCommand;
			}
			set
			{
				if ((object)_filterCommand == (object)value)
				{
					return;
				}
				_filterCommand = value;
				OnPropertyChanged("FilterCommand");
			}
		}

		public global::Common.Async.AsyncRelayCommand<IInvoiceBooking> EditInvoiceCommand {
			get
			{
				return _editInvoiceCommand;
			}
			set
			{
				if ((object)_editInvoiceCommand == (object)value)
				{
					return;
				}
				_editInvoiceCommand = value;
				OnPropertyChanged("EditInvoiceCommand");
			}
		}

		public global::Common.Async.AsyncRelayCommand<IInvoiceBooking> SelectPatientCommand {
			get
			{
				return _selectPatientCommand;
			}
			set
			{
				if ((object)_selectPatientCommand == (object)value)
				{
					return;
				}
				_selectPatientCommand = value;
				OnPropertyChanged("SelectPatientCommand");
			}
		}

		/// <summary>
		/// Only the first GetBookings call ignores Filter and CurrentPage and asks for page index 0
		/// with a fresh filter. Nothing sets this back to true.
		/// </summary>
		private bool _first = true;

		/// <summary>
		/// Ninject uses this constructor. It wires each command to its handler, passing only the
		/// action delegate with no can-execute predicate, and loads every BookingReadingType value
		/// for the view.
		/// </summary>
		[Inject]
		public BookingsVM(IEntityFactory entityFactory, IAccountingRepository accountingRepository, IPatientRepository patientRepository, ICacheRepository cacheRepository)
		{
			_entityFactory = entityFactory;
			_accountingRepository = accountingRepository;
			_patientRepository = patientRepository;
			_cacheRepository = cacheRepository;
			BookCommand = new global::Common.Async.AsyncRelayCommand(new Func<Task>(Book));
			BookManuallyCommand = new global::Common.Async.AsyncRelayCommand(new Func<Task>(BookManually));
			BrowseCommand = new RelayCommand(new Action(Browse));
			FirstCommand = new RelayCommand(First);
			PreviousCommand = new RelayCommand(Previous);
			NextCommand = new RelayCommand(Next);
			LastCommand = new RelayCommand(Last);
			ChangePageCommand = new RelayCommand<string>(ChangePage);
			FilterCommand = new RelayCommand(DoFilter);
			BookingReadingTypes = Common.Enumerations.Enumeration.GetAll<BookingReadingType>();
			EditInvoiceCommand = new global::Common.Async.AsyncRelayCommand<IInvoiceBooking>(EditInvoice);
			SelectPatientCommand = new global::Common.Async.AsyncRelayCommand<IInvoiceBooking>(SelectPatient);
		}

		/// <summary>
		/// parameterless constructor for design time vm instantiation
		/// </summary>
		public BookingsVM()
		{
			// Outside design mode nothing is set here: the repositories, factory and commands all
			// stay null.
			if (IsInDesignMode)
			{
				GenerateTestData();
			}
		}

		public override async Task LoadData()
		{
			await Refresh();
		}

		/// <summary>
		/// Filter is replaced with a factory-made one on every call, so filter values entered
		/// earlier are dropped on each reload, including after a booking. GetBookings catches its
		/// own errors, so this catch covers the factory and the doctor lookup.
		/// </summary>
		private async Task Refresh()
		{
			try
			{
				Filter = _entityFactory.CreateInvoiceBookingFilter();
				PaymentDate = DateTime.Today;
				GetAllDoctors();
				await GetBookings();
			}
			catch (Exception e)
			{
				ChildWindowService.ShowLoadingErrorWindow(e);
			}
		}

		private async Task GetBookings()
		{
			try
			{
				IsBusy = true;

				IInvoiceBookingFilter filter;

				// On the first call the request is always page index 0 of size 100 with a new
				// InvoiceBookingFilter, whatever Filter holds.
				if (_first)
				{
					filter = new InvoiceBookingFilter
					{
						PageSize = 100,
						PageIndex = 0
					};
				}
				else
				{
					filter = Filter;
					// Converts the one-based page to the zero-based index. For example,
					// CurrentPage 3 gives PageIndex 2; the summary then reports CurrentPage 2,
					// which is stored back as 3.
					filter.PageIndex = CurrentPage - 1;
					filter.PageSize = 100;
				}

				_first = false;
				BookingSummary = await _accountingRepository.GetBookingSummary(filter);
				// The page the repository returned overwrites whatever CurrentPage the paging
				// commands set, so the pager follows the data actually loaded.
				CurrentPage = BookingSummary.CurrentPage + 1;
				PageCount = BookingSummary.TotalPages;
			}
			catch (Exception e)
			{
				ChildWindowService.ShowLoadingErrorWindow(e);
			}
			finally
			{
				IsBusy = false;
			}
		}

		public void GetAllDoctors()
		{
			// Only active doctors are kept. ToList fixes the result at this moment instead of
			// leaving a query over the cache.
			Doctors = _cacheRepository.AllUsers.OfType<IDoctor>().Where(x => !x.IsInactive).ToList();
		}

		private async Task Book()
		{
			try
			{
				IsBusy = true;

				// Uses the same test as CanBook. A missing selection ends quietly, while a path
				// that no longer exists shows an error window.
				if (string.IsNullOrWhiteSpace(FileInfo?.Name))
				{
					return;
				}

				if (!FileInfo.Exists)
				{
					ChildWindowService.ShowErrorWindow();
					return;
				}

				var readText = string.Empty;
				// The whole file is read into memory as one string before parsing.
				using (var file = new StreamReader(FileInfo.OpenRead()))
				{
					readText = file.ReadToEnd();
				}

				// Only the extension decides the format, compared in lower case. ".CSV" counts as
				// CSV, and every other extension is read as V11.
				var esrType = (FileInfo.Extension.ToLower() == ".csv") ? EsrDataType.Csv : EsrDataType.V11;
				var reader = new EsrReader(_entityFactory);
				// The reader's candidates are active doctors with CanSendInvoices. Cast requires
				// each of them to implement IDoctorCh, and this is checked as Read enumerates
				// them.
				var potentialDoctors = _cacheRepository.AllUsers.OfType<IDoctor>().Where(x => !x.IsInactive && x.CanSendInvoices);

				reader.Read(readText, esrType, potentialDoctors.Cast<IDoctorCh>());
				// Only reader.Result is sent to the repository; booked is the count the repository
				// returns.
				var booked = await _accountingRepository.BookInvoices(reader.Result);

				// Reloading before the message means the list already shows the new bookings. It
				// also resets Filter and PaymentDate but keeps the current page.
				await Refresh();

				// The message gets the read total, the booked count and their difference. For
				// example, reader.Total 12 and booked 9 give 12, 9 and 3.
				ChildWindowService.ShowMessageWindow(Strings.BookingSuccessful, Strings.BookingSuccessfulMessage.F(reader.Total, booked, reader.Total - booked));

				IsBusy = false;
			}
			catch (Exception exception)
			{
				// A failure while opening, parsing or booking lands here as a saving error;
				// Refresh reports its own errors through the loading-error window.
				ChildWindowService.ShowSavingErrorWindow(exception);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async Task BookManually()
		{
			try
			{
				IsBusy = true;

				// Builds one paid-status entity from the manual inputs, takes its invoice id from
				// InvoiceNumber, marks it Manual and processed today, and stores it through Add
				// followed by Save.
				var statusPaid = _entityFactory.Create<IInvoiceStatusPaid>();

				statusPaid.Amount = Amount;
				statusPaid.Date = PaymentDate;
				statusPaid.InvoiceId = InvoiceNumber;
				statusPaid.ReadType = BookingReadingType.Manual;
				statusPaid.ProcessDate = DateTime.Today;
				statusPaid.Reason = Comment;

				_accountingRepository.Add(statusPaid);
				await _accountingRepository.Save();

				// Refresh resets PaymentDate to today but keeps InvoiceNumber, Amount and Comment,
				// so CanBookManually stays true after a booking.
				await Refresh();

				IsBusy = false;

				ChildWindowService.ShowSuccessWindow("Buchung erfolgreich.", "Die Rechnung wurde erfolgreich gebucht.");
			}
			catch (Exception exception)
			{
				ChildWindowService.ShowSavingErrorWindow(exception);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private void Browse()
		{
			try
			{
				IsBusy = true;

				// The file dialog is shown on the calling thread. FileInfo is set on that thread,
				// so its change notifications are raised there as well.
				var dialog = new Microsoft.Win32.OpenFileDialog
				{
					Filter = "V11 Files (.v11)|*.v11|CSV Files (.csv)|*.csv|ESR Files (.esr)|*.esr|All Files (*.*)|*.*",
					FilterIndex = 1,
					Multiselect = false,
				};

				// FilterIndex is one-based, so 1 preselects the first pair, V11. ShowDialog
				// returns a nullable bool, and a cancelled or closed dialog leaves FileInfo as it
				// was.
				if (dialog.ShowDialog() == true)
				{
					FileInfo = new FileInfo(dialog.FileName);
				}
			}
			catch (Exception exception)
			{
				ChildWindowService.ShowSavingErrorWindow(exception);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// The paging handlers are async void, so callers cannot await them. Each one writes the
		/// target page first, because GetBookings derives PageIndex from CurrentPage.
		/// </summary>
		private async void First()
		{
			CurrentPage = 1;
			await GetBookings();
		}

		private async void Previous()
		{
			CurrentPage--;
			await GetBookings();
		}

		private async void Next()
		{
			CurrentPage++;
			await GetBookings();
		}

		private async void Last()
		{
			CurrentPage = PageCount;
			await GetBookings();
		}

		/// <summary>
		/// For example, with PageCount 8 the string "3" loads page 3, while "9", "0" or "abc"
		/// return without any change.
		/// </summary>
		private async void ChangePage(string pageStr)
		{
			var page = 0;
			if (!int.TryParse(pageStr, out page))
			{
				return;
			}

			if (!(1 <= page && page <= PageCount))
			{
				return;
			}

			CurrentPage = page;
			await GetBookings();
		}

		private async void DoFilter()
		{
			// Reloads with the current Filter at the current page; the page is not reset to 1 when
			// the filter changes.
			await GetBookings();
		}

		/// <summary>
		/// The booking's InvoiceNumber is used as the key to load the invoice. That invoice's
		/// patient becomes the selected patient before navigation to the invoice's Id starts.
		/// </summary>
		private async Task EditInvoice(IInvoiceBooking ib)
		{
			try
			{
				IsBusy = true;

				var invoice = await _accountingRepository.Get<IInvoice>(ib.InvoiceNumber);

				_patientRepository.SelectedPatientId = invoice.PatientId;
				NavigationService.ToEditInvoice(invoice.Id);
			}
			catch (Exception exception)
			{
				ChildWindowService.ShowLoadingErrorWindow(exception);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Does the same lookup as EditInvoice but only changes the selected patient, with no
		/// navigation.
		/// </summary>
		private async Task SelectPatient(IInvoiceBooking ib)
		{
			try
			{
				IsBusy = true;

				var invoice = await _accountingRepository.Get<IInvoice>(ib.InvoiceNumber);

				_patientRepository.SelectedPatientId = invoice.PatientId;
			}
			catch (Exception exception)
			{
				ChildWindowService.ShowLoadingErrorWindow(exception);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Design-time sample data: 100 bookings where only the third has a PaymentDifference of
		/// 56. NBuilder applies the steps in order, so All() first marks every item Esr and
		/// Random(20) then switches twenty of them to Manual.
		/// </summary>
		private void GenerateTestData()
		{
			var languageService = new Common.Language.LanguageService();
			languageService.ChangeLanguage(new System.Globalization.CultureInfo("de-CH"));
			LanguageService = languageService;
			FileInfo = new FileInfo(@"C:\Users\Muster\esr2014.v11");
			InvoiceNumber = 1337;
			Amount = (decimal) 100.05;
			PaymentDate = DateTime.Today;
			Comment = @"Bankanweisung --muster";
			PageCount = 8;
			CurrentPage = 1;

			BookingSummary = new InvoiceBookingSummary
			{
				Bookings = global::FizzWare.NBuilder.Builder<InvoiceBooking>.CreateListOfSize(100)
					.TheFirst(2)
					.With(x => x.PaymentDifference = 0)
					.TheNext(1)
					.With(x => x.PaymentDifference = 56)
					.TheNext(97)
					.With(x => x.PaymentDifference = 0)
					.All()
					.With(x => x.ReadType = (int?) BookingReadingType.Esr)
					.Random(20)
					.With(x => x.ReadType = (int?) BookingReadingType.Manual)
					.Build(),
				TotalPages = 100,
				CurrentPage = 10
			};
		}
	}
}
