/*
 * Drives a billing statistics screen for the signed-in doctor. LoadData keeps asking for a
 * statistics password until it is accepted or cancelled, then limits the doctor list to the
 * current user and selects that entry. ShowStatistic fetches the statistic for SelectedDoctor
 * between StartDate and EndDate and builds four caption lines from the biller name. Each
 * preset-range command sets both dates before calling it. Export writes the loaded Statistic to an
 * .xlsx sheet and opens it. Statistic, SelectedDoctor and the date pair are the state these
 * methods share, so the password step and a load must come before a statistic or an export is
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Common.Async;
using Common.Enums;
using Common.Extensions;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Microsoft.Win32;
using Ninject;
using OfficeOpenXml;
using TestData.Builders;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class StatisticVM : ViewModelBase
    {

        public IBillingStatistic Statistic
        {
            get => _statistic;
            set
            {
                // Change notification is raised only when the reference differs, so assigning the
                // same object again does not refresh bindings; the other reference-typed
                // properties follow the same pattern.
                if (_statistic == value)
                    return;
                _statistic = value;
                OnPropertyChanged();
            }
        }
        private IBillingStatistic _statistic;

        public IEnumerable<IDoctor> Doctors
        {
            get => _doctors;
            set
            {
                if (_doctors == value)
                    return;
                _doctors = value;
                OnPropertyChanged();
            }
        }
        private IEnumerable<IDoctor> _doctors;

        public IDoctor SelectedDoctor
        {
            get => _selectedDoctor;
            set
            {
                if (_selectedDoctor == value)
                    return;
                _selectedDoctor = value;
                OnPropertyChanged();
            }
        }
        private IDoctor _selectedDoctor;

        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                // DateTime equality compares ticks, so setting the same date again raises no
                // notification.
                if (_startDate.Equals(value))
                    return;
                _startDate = value;
                OnPropertyChanged();
            }
        }
        private DateTime _startDate;

        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                if (_endDate.Equals(value))
                    return;
                _endDate = value;
                OnPropertyChanged();
            }
        }
        private DateTime _endDate;

        public string Line1
        {
            get { return _line1; }
            set
            {
                // With an ordinal comparison, a caption that differs only in letter case still
                // counts as a change and notifies.
                if (string.Equals(_line1, value, StringComparison.Ordinal))
                    return;
                _line1 = value;
                OnPropertyChanged();
            }
        }
        private string _line1;

        public string Line2
        {
            get { return _line2; }
            set
            {
                if (string.Equals(_line2, value, StringComparison.Ordinal))
                    return;
                _line2 = value;
                OnPropertyChanged();
            }
        }
        private string _line2;

        public string Line3
        {
            get { return _line3; }
            set
            {
                if (string.Equals(_line3, value, StringComparison.Ordinal))
                    return;
                _line3 = value;
                OnPropertyChanged();
            }
        }
        private string _line3;

        public string Line4
        {
            get { return _line4; }
            set
            {
                if (string.Equals(_line4, value, StringComparison.Ordinal))
                    return;
                _line4 = value;
                OnPropertyChanged();
            }
        }
        private string _line4;

        public SolidColorBrush RowBackground
        {
            get
            {
                // Each read flips the flag, so consecutive reads alternate: the first read sets it
                // true and returns the alpha-80 white brush, the second returns the alpha-32 one,
                // and so on. The brush a row gets therefore depends on how many times the property
                // has already been read.
                _colorSwitch = !_colorSwitch;
                return !_colorSwitch
                    ? new SolidColorBrush {Color = Color.FromArgb(32, 255, 255, 255)}
                    : new SolidColorBrush {Color = Color.FromArgb(80, 255, 255, 255)};
            }
        }

        public AsyncRelayCommand ShowStatisticCommand
        {
            get => _showStatisticCommand;
            set
            {
                if (_showStatisticCommand == value)
                    return;
                _showStatisticCommand = value;
                OnPropertyChanged();
            }
        }
        private AsyncRelayCommand _showStatisticCommand;

        public RelayCommand ThisWeekCommand
        {
            get => _thisWeekCommand;
            set
            {
                if (_thisWeekCommand == value)
                    return;
                _thisWeekCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _thisWeekCommand;

        public RelayCommand LastWeekCommand
        {
            get => _lastWeekCommand;
            set
            {
                if (_lastWeekCommand == value)
                    return;
                _lastWeekCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _lastWeekCommand;

        public RelayCommand ThisMonthCommand
        {
            get => _thisMonthCommand;
            set
            {
                if (_thisMonthCommand == value)
                    return;
                _thisMonthCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _thisMonthCommand;

        public RelayCommand LastMonthCommand
        {
            get => _lastMonthCommand;
            set
            {
                if (_lastMonthCommand == value)
                    return;
                _lastMonthCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _lastMonthCommand;

        public RelayCommand ThisYearCommand
        {
            get => _thisYearCommand;
            set
            {
                if (_thisYearCommand == value)
                    return;
                _thisYearCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _thisYearCommand;

        public RelayCommand LastYearCommand
        {
            get => _lastYearCommand;
            set
            {
                if (_lastYearCommand == value)
                    return;
                _lastYearCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _lastYearCommand;

        public RelayCommand ExportCommand
        {
            get => _exportCommand;
            set
            {
                if (_exportCommand == value)
                    return;
                _exportCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _exportCommand;

        /// <summary>
        /// Toggle state owned by RowBackground; no other member reads or writes it.
        /// </summary>
        private bool _colorSwitch;

        private readonly IAccountingRepository _accountingRepository;

        private readonly ICacheRepository _cacheRepository;

        private readonly IAuthService _authService;

        private readonly IAccountingChildWindowService _accountingChildWindowService;


        /// <summary>
        /// Wires each command to its handler and sets the default range from one month before today
        /// through today. ShowStatistic is not called here, so no statistic exists until a command
        /// runs.
        /// </summary>
        [Inject]
        public StatisticVM(
            IAccountingRepository accountingRepository,
            IAuthService authService,
            IAccountingChildWindowService accountingChildWindowService,
            ICacheRepository cacheRepository)
        {
            _accountingRepository = accountingRepository;
            _authService = authService;
            _accountingChildWindowService = accountingChildWindowService;
            _cacheRepository = cacheRepository;

            ShowStatisticCommand = new AsyncRelayCommand(ShowStatistic);
            ThisWeekCommand = new RelayCommand(ThisWeek);
            LastWeekCommand = new RelayCommand(LastWeek);
            ThisMonthCommand = new RelayCommand(ThisMonth);
            LastMonthCommand = new RelayCommand(LastMonth);
            ThisYearCommand = new RelayCommand(ThisYear);
            LastYearCommand = new RelayCommand(LastYear);
            ExportCommand = new RelayCommand(Export); 

            StartDate = DateTime.Today.AddMonths(-1);
            EndDate = DateTime.Today;
        }

        /// <summary>
        /// In this constructor only the cache repository is set and no commands are created. Sample
        /// data is generated only when IsInDesignMode is true, and the other services stay null, so
        /// LoadData and ShowStatistic cannot run on an instance built this way.
        /// </summary>
        public StatisticVM(ICacheRepository cacheRepository)
        {
            _cacheRepository = cacheRepository;
            if (IsInDesignMode)
            {
                GenerateTestData();
            }
        }

        public override async Task LoadData()
        {
            try
            { 
                //ask for password
                bool? result = false;
                // The prompt result drives the loop: false repeats the prompt, null leaves for the
                // agenda, and true falls through to loading. The loop has no retry limit.
                while ( result == false ) {
                    result = await _accountingChildWindowService.AskForStatisticsPassword(_authService.AuthenticatedUser.Id);
                }

                if ( result == null ) {
                    NavigationService.ToAgenda();
                    return;
                }

                IsBusy = true;
                GetAllDoctors();
            }
            catch (Exception ex)
            {
                // Any failure here, including one thrown by the prompt or by GetAllDoctors, is
                // shown in the error window instead of propagating out of LoadData.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void GetAllDoctors()
        {
            var users = _cacheRepository.AllUsers;
            var id = _authService.AuthenticatedUser.Id;
            // The Id filter keeps only entries matching the authenticated user, so the list holds
            // that user's doctor entry or is empty. Ordering by Token happens before the filter
            // and only affects entries that share that Id.
            Doctors = users
                .Where(x => x is IDoctor)
                .OrderBy(x => x.Token)
                .Cast<IDoctor>()
                .Where(x => x.Id == id)
                .ToList();

            // First throws when no cached doctor has the user's Id; LoadData catches that, shows
            // the error window and leaves SelectedDoctor unset.
            SelectedDoctor = Doctors.First(x => x.Id == id);
        }
 
        private async Task ShowStatistic()
        {
            try
            {
                IsBusy = true;
                // Reads SelectedDoctor and the current dates, so the range commands assign both
                // dates before calling this. A null SelectedDoctor throws here, and the catch
                // below reports it.
                Statistic = await _accountingRepository.GetBillingStatisticForDoctor(SelectedDoctor.Id, StartDate, EndDate);

                // Each caption fills a resource format string with the biller name; the same four
                // templates label the matching rows in Export.
                Line1 = string.Format(Strings.BillerIsServiceProvider, Statistic.BillerName);
                Line2 = string.Format(Strings.BillerButNonDoctorProvider, Statistic.BillerName);
                Line3 = string.Format(Strings.BillerTotal, Statistic.BillerName);
                Line4 = string.Format(Strings.BillerOtherDoctorProvider, Statistic.BillerName);
            }
            catch (Exception ex)
            {
                // When the repository call throws, Statistic and the four lines keep their earlier
                // values, because the assignments after it are skipped.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Statistic must already be loaded, since every amount and both detail lists are read from
        /// it.
        /// </summary>
        private void Export()
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Excel Dokument (.xlsx)|*.xlsx|Zip Files (.zip)|*.zip",
                DefaultExt = ".xlsx"
            };
            // ShowDialog returns bool?, and anything other than true, such as cancel or closing
            // the dialog, returns before the file system is touched.
            if (saveFileDialog.ShowDialog() != true)
                return;

            //delete current file
            var fileInfo = new FileInfo(saveFileDialog.FileName);
            // Deleting the existing file first makes ExcelPackage build a new workbook rather than
            // load the old one.
            if (fileInfo.Exists)
                fileInfo.Delete();

            var newFile = new ExcelPackage(fileInfo);

            var sheet = newFile.Workbook.Worksheets.Add(Strings.Statistics);
            sheet.View.ShowGridLines = true;

            // Labels go in column 1, detail names in column 2, and drug, Tarmed and total amounts
            // in columns 3 to 5. The row cursor moves in fixed steps plus one row per detail: with
            // 8 non-doctor and 3 other-doctor details, the non-doctor details fill rows 5–12, the
            // biller total lands on 14, the other-doctor summary on 16 with its details on 17–19,
            // and the grand total on 22.
            var row = 1;
            sheet.Cells[row, 1].Value = "";
            sheet.Cells[row, 3].Value = Strings.DrugsChf;
            sheet.Cells[row, 4].Value = Strings.TarmedChf;
            sheet.Cells[row, 5].Value = Strings.TotalChf;

            row = 2;
            sheet.Cells[row, 1].Value = Strings.BillerIsServiceProvider.F(Statistic.BillerName);
            sheet.Cells[row, 3].Value = Statistic.AmountPersonalDrugs;
            sheet.Cells[row, 4].Value = Statistic.AmountPersonalTarmed;
            sheet.Cells[row, 5].Value = Statistic.AmountPersonalTotal;

            row = 4;
            sheet.Cells[row, 1].Value = Strings.BillerButNonDoctorProvider.F(Statistic.BillerName);
            sheet.Cells[row, 3].Value = Statistic.AmountNonDoctorsDrugs;
            sheet.Cells[row, 4].Value = Statistic.AmountNonDoctorsTarmed;
            sheet.Cells[row, 5].Value = Statistic.AmountNonDoctorsTotal;

            // Each detail gets its own row below its summary, with the name in column 2 so it sits
            // indented under the label.
            foreach (var detail in Statistic.NonDoctorDetail)
            {
                row++;
                sheet.Cells[row, 2].Value = detail.Name;
                sheet.Cells[row, 3].Value = detail.Drugs;
                sheet.Cells[row, 4].Value = detail.Tarmed;
                sheet.Cells[row, 5].Value = detail.Total;
            }

            row += 2;
            sheet.Cells[row, 1].Value = Strings.BillerTotal.F(Statistic.BillerName);
            sheet.Cells[row, 3].Value = Statistic.AmountBillerDrugs;
            sheet.Cells[row, 4].Value = Statistic.AmountBillerTarmed;
            sheet.Cells[row, 5].Value = Statistic.AmountBillerTotal;

            row += 2;
            sheet.Cells[row, 1].Value = Strings.BillerOtherDoctorProvider.F(Statistic.BillerName);
            sheet.Cells[row, 3].Value = Statistic.AmountOtherDoctorsDrugs;
            sheet.Cells[row, 4].Value = Statistic.AmountOtherDoctorsTarmed;
            sheet.Cells[row, 5].Value = Statistic.AmountOtherDoctorsTotal;

            foreach (var detail in Statistic.OtherDoctorDetail)
            {
                row++;
                sheet.Cells[row, 2].Value = detail.Name;
                sheet.Cells[row, 3].Value = detail.Drugs;
                sheet.Cells[row, 4].Value = detail.Tarmed;
                sheet.Cells[row, 5].Value = detail.Total;
            }

            // Stepping three rows leaves two empty rows after the last other-doctor detail, or
            // after that summary when the list is empty.
            row += 3;
            sheet.Cells[row, 1].Value = "Total";
            sheet.Cells[row, 3].Value = Statistic.AmountTotalDrugs;
            sheet.Cells[row, 4].Value = Statistic.AmountTotalTarmed;
            sheet.Cells[row, 5].Value = Statistic.AmountTotalTotal;

            sheet.Column(1).Width = 71.42857142857143;
            sheet.Column(2).Width = 7.142857142857143;
            sheet.Column(3).Width = 20;
            sheet.Column(4).Width = 20;
            sheet.Column(5).Width = 20;

            newFile.Save();

            // Opens the saved workbook with the program registered for its file extension.
            Process.Start(fileInfo.FullName);
        }

        /// <summary>
        /// Walks back to Monday and forward to Sunday, so the range is the Monday–Sunday week
        /// containing today. On a Wednesday the start moves back 2 days and the end forward 4; on a
        /// Monday or Sunday one of the loops does not move. Nothing awaits this async void method,
        /// so it relies on ShowStatistic catching its own exceptions.
        /// </summary>
        private async void ThisWeek()
        {
            DateTime startDate = DateTime.Today;
            while (startDate.DayOfWeek != DayOfWeek.Monday)
                startDate = startDate.AddDays(-1);

            DateTime endDate = DateTime.Today;
            while (endDate.DayOfWeek != DayOfWeek.Sunday)
                endDate = endDate.AddDays(1);

            StartDate = startDate;
            EndDate = endDate;
            await ShowStatistic();
        }

        private async void LastWeek()
        {
            // The same walk starting seven days earlier gives the Monday–Sunday week before the
            // current one.
            DateTime startDate = DateTime.Today.AddDays(-7);
            while (startDate.DayOfWeek != DayOfWeek.Monday)
                startDate = startDate.AddDays(-1);

            DateTime endDate = DateTime.Today.AddDays(-7);
            while (endDate.DayOfWeek != DayOfWeek.Sunday)
                endDate = endDate.AddDays(1);

            StartDate = startDate;
            EndDate = endDate;
            await ShowStatistic();
        }
        private async void ThisMonth()
        {
            var toDay = DateTime.Today;
            var firstDayOfMonth = new DateTime(toDay.Year, toDay.Month, 1);
            // DaysInMonth supplies the last day, for example 29 for February in a leap year.
            var lastDayOfMonth = new DateTime(toDay.Year, toDay.Month, DateTime.DaysInMonth(toDay.Year, toDay.Month));

            StartDate = firstDayOfMonth;
            EndDate = lastDayOfMonth;
            await ShowStatistic();
        }
        private async void LastMonth()
        {
            // Subtracting a month before taking Year and Month makes January roll back to December
            // of the previous year. AddMonths clamps a day past the end of the shorter month,
            // which has no effect here since only Year and Month are used.
            var toDay = DateTime.Today.AddMonths(-1);
            var firstDayOfMonth = new DateTime(toDay.Year, toDay.Month, 1);
            var lastDayOfMonth = new DateTime(toDay.Year, toDay.Month, DateTime.DaysInMonth(toDay.Year, toDay.Month));

            StartDate = firstDayOfMonth;
            EndDate = lastDayOfMonth;
            await ShowStatistic();
        }

        private async void ThisYear()
        {
            var year = DateTime.Today.Year;
            var firstDayOfYear = new DateTime(year, 1, 1);
            var lastDatOfYear = new DateTime(year, 12, 31);

            StartDate = firstDayOfYear;
            EndDate = lastDatOfYear;
            await ShowStatistic();
        }
        private async void LastYear()
        {
            // Taking Year after AddYears(-1) gives the previous calendar year; both bounds are
            // midnight dates, from January 1 to December 31.
            var year = DateTime.Today.AddYears(-1).Year;
            var firstDayOfYear = new DateTime(year, 1, 1);
            var lastDatOfYear = new DateTime(year, 12, 31);

            StartDate = firstDayOfYear;
            EndDate = lastDatOfYear;
            await ShowStatistic();
        }

        private void GenerateTestData()
        {
            // NBuilder fills the object with generated values, with 8 non-doctor and 3
            // other-doctor detail rows, so both detail lists have sample entries in the designer.
            Statistic = Builder<BillingStatistic>.CreateNew()
                .With(x => x.NonDoctorDetail = Builder<SubBillingStatistic>.CreateListOfSize(8).Build())
                .With(x => x.OtherDoctorDetail = Builder<SubBillingStatistic>.CreateListOfSize(3).Build())
                .Build();

            // Sample doctors come from DoctorBuilder, and the first one becomes the selection.
            Doctors = new DoctorBuilder().Get(5);
            SelectedDoctor = Doctors.First();
        }
    }
}
