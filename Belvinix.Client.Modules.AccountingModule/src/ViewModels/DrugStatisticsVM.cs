/*
 * Loads drug statistics (an amount per drug name) for the billers a user has selected over a date
 * range, and can write them to an Excel file. LoadData fills Billers from the active cached users
 * that implement IDoctorCh. Show collects the selected biller IDs, the UI language and the two
 * dates, asks the accounting repository for the statistic, and stores the result sorted by drug
 * name. Export writes the current StatisticEntries to a worksheet, so Show has to run first.
 * IsBusy is raised during Show and cleared when loading or showing ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Async;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Microsoft.Win32;
using Ninject;
using OfficeOpenXml;
using Common.Enums;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class DrugStatisticsVM : ViewModelBase
    {
        private DateTime startDate;

        public DateTime StartDate
        {
            get { return startDate; }
            set
            {
                // An unchanged value returns early, so no property notification is raised; EndDate
                // works the same way.
                if (DateTime.Equals(startDate, value))
                    return;

                startDate = value;
                OnPropertyChanged(nameof(StartDate));
            }
        }

        private DateTime endDate;

        public DateTime EndDate
        {
            get { return endDate; }
            set
            {
                if (DateTime.Equals(endDate, value))
                    return;

                endDate = value;
                OnPropertyChanged(nameof(EndDate));
            }
        }
        /// <summary>
        /// Users who can be chosen for the statistic; Show reads each entry's IsSelected flag.
        /// </summary>
        private IEnumerable<IDoctorCh> billers;

        public IEnumerable<IDoctorCh> Billers
        {
            get
            {
                return billers;
            }
            set
            {
                if (billers != value)
                {
                    billers = value;
                    OnPropertyChanged(nameof(Billers));
                }
            }
        }

        private readonly IAccountingRepository _accountingRepository;
        private readonly ICacheRepository _cacheRepository;

        /// <summary>
        /// The result of the last successful Show, ordered by drug name; Export writes it out.
        /// </summary>
        private IEnumerable<IDrugStatistic> statisticEntries;

        public IEnumerable<IDrugStatistic> StatisticEntries
        {
            get
            {
                return statisticEntries;
            }
            set
            {
                if (statisticEntries != value)
                {
                    statisticEntries = value;
                    OnPropertyChanged(nameof(StatisticEntries));
                }
            }
        }

        private AsyncRelayCommand showCommand;

        public AsyncRelayCommand ShowCommand
        {
            get
            {
                return showCommand;
            }
            set
            {
                if (showCommand != value)
                {
                    showCommand = value;
                    OnPropertyChanged(nameof(ShowCommand));
                }
            }
        }

        private RelayCommand exportCommand;

        public RelayCommand ExportCommand
        {
            get
            {
                return exportCommand;
            }
            set
            {
                if (exportCommand != value)
                {
                    exportCommand = value;
                    OnPropertyChanged(nameof(ExportCommand));
                }
            }
        }

        /// <summary>
        /// The default range runs from the same day one month back up to today; when that day does
        /// not exist in the earlier month, AddMonths uses its last day instead.
        /// </summary>
        [Inject]
        public DrugStatisticsVM(IAccountingRepository accountingRepository, ICacheRepository cacheRepository)
        {
            _accountingRepository = accountingRepository;
            _cacheRepository = cacheRepository;

            ShowCommand = new AsyncRelayCommand(Show);
            ExportCommand = new RelayCommand(Export);

            StartDate = DateTime.Today.AddMonths(-1);
            EndDate = DateTime.Today;
        }

        /// <summary>
        /// Only fills sample data; the repositories and commands stay null with this constructor.
        /// </summary>
        public DrugStatisticsVM()
        {
            GenerateTestData();
        }

        public override async Task LoadData()
        {
            try
            {
                // Only active users are kept, and of those only the ones implementing IDoctorCh.
                // ToList fixes the result, so the sort by Token runs once.
                var allUsers = _cacheRepository.AllUsers.Where(x => !x.IsInactive);
                Billers = allUsers.OfType<IDoctorCh>().OrderBy(x => x.Token).ToList<IDoctorCh>();
            }
            catch (Exception ex)
            {
                // On failure Billers keeps its previous value, which is null on the first load.
                await ChildWindowService.ShowLoadingErrorWindowAsync(ex, LogLevel.Error);
            }
            finally
            {
                // IsBusy is cleared whether loading worked or not.
                IsBusy = false;
            }
        }

        private async Task Show()
        {
            try
            {
                IsBusy = true;
                // The two-letter code of the UI culture, for example "de" for German, is passed to
                // the repository with the query.
                var localisation = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                // Only billers with IsSelected are queried; with none selected, an empty ID array
                // is passed on.
                var doctorIds = Billers.Where(b => b.IsSelected).Select(x => x.Id).ToArray();
                var drugStatistics = await _accountingRepository.GetDrugStatistic(doctorIds, StartDate, EndDate, localisation);
                // OrderBy is deferred, so StatisticEntries holds the sorted query rather than a
                // list, and the sort runs again each time it is enumerated.
                StatisticEntries = drugStatistics.OrderBy(x => x.DrugName);
            }
            catch (Exception ex)
            {
                // On an error the window is shown and StatisticEntries keeps the earlier result.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Export()
        {
            // Both filter entries are offered, but the content written below is an Excel package
            // whichever extension is chosen.
            var sf = new SaveFileDialog { Filter = "Excel Dokument (.xlsx)|*.xlsx|Zip Files (.zip)|*.zip", DefaultExt = ".xlsx" };
            var result = sf.ShowDialog();
            // ShowDialog returns a nullable bool; null counts as not confirmed.
            if (result.GetValueOrDefault() == true)
            {
                var fi = new FileInfo(sf.FileName);
                // Deleting an existing file makes the package start from an empty workbook instead
                // of loading the old one, where adding a sheet with the same name would fail.
                if (fi.Exists)
                    fi.Delete();

                var excel = new ExcelPackage(fi);
                var workSheet = excel.Workbook.Worksheets.Add(Strings.Statistics);
                workSheet.View.ShowGridLines = true;
                // Row 1 holds the headers, and entry i goes to row i + 2. For example, three
                // entries fill rows 2 to 4, with the amount in column 1 and the drug name in
                // column 2.
                workSheet.Cells[1, 1].Value = Strings.Amount;
                workSheet.Cells[1, 2].Value = Strings.Drug;
                // StatisticEntries must be non-null here; only Show or the test data sets it.
                for (int i = 0; i < StatisticEntries.Count(); i++)
                {
                    workSheet.Cells[i + 2, 1].Value = StatisticEntries.ElementAt(i).Amount;
                    workSheet.Cells[i + 2, 2].Value = StatisticEntries.ElementAt(i).DrugName;
                }

                excel.Save();
                // Opens the saved file with the program the system associates with its extension.
                System.Diagnostics.Process.Start(fi.FullName);
            }
        }

        #region GenerateTestData
        private void GenerateTestData()
        {
            // Ten sample doctors and ten sample statistics for the designer.
            Billers = Builder<Doctor>.CreateListOfSize(10).Build();

            StatisticEntries = Builder<DrugStatistic>.CreateListOfSize(10).Build();

            StartDate = DateTime.Today.AddMonths(-1);
            EndDate = DateTime.Today;
        }
        #endregion
    }
}
