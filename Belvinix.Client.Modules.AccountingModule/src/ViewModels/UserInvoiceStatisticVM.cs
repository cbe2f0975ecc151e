/*
 * Holds one invoice statistic for display, filled either from the accounting repository by
 * LoadData or from generated sample data. The injected constructor stores the repository,
 * registers home panel events and creates three commands. The parameterless constructor does none
 * of that and only builds the sample data. LoadData relies on the repository that only the
 * injected constructor sets. Replacing Statistic raises a change notification only when a
 * different instance is assigned.
 */
using System;
using System.Threading.Tasks;
using Common;
using Common.Enums;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Services;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class UserInvoiceStatisticVM : ViewModelBase
    {
        /// <summary>
        /// Backing field for Statistic, which is always replaced as a whole.
        /// </summary>
        private IInvoiceStatistic statistic;
        private readonly IAccountingRepository _accountingRepository;
        private RelayCommand lookupRejectedCommand;
        private RelayCommand lookupFailedCommand;
        private RelayCommand lookupRemindedCommand;

        public IInvoiceStatistic Statistic
        {
            get { return statistic; }
            set
            {
                // Reference comparison: reassigning the same instance raises no notification even
                // if its contents changed, while a different instance with equal contents does
                // notify.
                if (ReferenceEquals(statistic, value))
                    return;

                statistic = value;
                OnPropertyChanged("Statistic");
            }
        }

        public RelayCommand LookupRejectedCommand
        {
            get { return lookupRejectedCommand; }
            set
            {
                // The static Equals returns true when both values are null, so setting a null
                // command twice notifies only once.
                if (Equals(lookupRejectedCommand, value))
                    return;

                lookupRejectedCommand = value;
                OnPropertyChanged("LookupRejectedCommand");
            }
        }

        public RelayCommand LookupFailedCommand
        {
            get { return lookupFailedCommand; }
            set
            {
                if (Equals(lookupFailedCommand, value))
                    return;

                lookupFailedCommand = value;
                OnPropertyChanged("LookupFailedCommand");
            }
        }

        public RelayCommand LookupRemindedCommand
        {
            get { return lookupRemindedCommand; }
            set
            {
                if (Equals(lookupRemindedCommand, value))
                    return;

                lookupRemindedCommand = value;
                OnPropertyChanged("LookupRemindedCommand");
            }
        }

        #region Constructors

        /// <summary>
        /// Ninject calls this constructor because of the Inject attribute.
        /// </summary>
        [Inject]
        public UserInvoiceStatisticVM(IAccountingRepository accountingRepository)
        {
            _accountingRepository = accountingRepository;

            RegisterHomePanelEvents();

            // All three commands open the same invoice overview and pass no filter, so they differ
            // only in which control raises them.
            LookupRejectedCommand = new RelayCommand(() => NavigationService.ToInvoiceOverview());
            LookupFailedCommand = new RelayCommand(() => NavigationService.ToInvoiceOverview());
            LookupRemindedCommand = new RelayCommand(() => NavigationService.ToInvoiceOverview());
        }

        /// <summary>
        /// Leaves the repository and all three commands unset, so the command properties stay null.
        /// </summary>
        public UserInvoiceStatisticVM()
        {
            GenerateTestData();
        }

        #endregion

        /// <summary>
        /// Sealed, so subclasses cannot replace this loading step.
        /// </summary>
        public sealed override async Task LoadData()
        {
            // Any exception from the repository call is shown in a loading error window at Fatal
            // level and is not rethrown, so callers awaiting LoadData never see it. Statistic then
            // keeps its previous value.
            try
            {
                // Set before the await so the view shows busy for the whole repository call.
                IsBusy = true;
                Statistic = await _accountingRepository.GetInvoiceStatistic();
            }
            catch (Exception ex)
            {
                // Wir müssen die Fehlermeldung erstellen und in ein spezielles Fenster laden
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Fatal);
            }
            finally
            {
                // Runs on success and on failure, so the busy state is always cleared.
                IsBusy = false;
            }
        }

        private void GenerateTestData()
        {
            // NBuilder creates ten objects, and each TheFirst or TheNext(1) addresses the next
            // single item in order, so item k gets Day = today minus k days. For example, index 3
            // gets today minus three days and Failure 3. Rejected is 5 and Successful is 15
            // everywhere. Failure runs 5, 5, 4, 3, 3, 2, 1, 3, 4, 5, and NBuilder fills any other
            // properties with its own values.
            var dayStatistics = Builder<InvoiceDayStatistic>.CreateListOfSize(10)
                .TheFirst(1)
                    .With(i => i.Day = DateTime.Today)
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 5)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-1))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 5)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-2))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 4)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-3))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 3)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-4))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 3)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-5))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 2)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-6))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 1)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-7))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 3)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-8))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 4)
                .TheNext(1)
                    .With(i => i.Day = DateTime.Today.AddDays(-9))
                    .With(i => i.Rejected = 5)
                    .With(i => i.Successful = 15)
                    .With(i => i.Failure = 5)
                .Build();

            // Only DayStatistics is set, and the other members of the new InvoiceStatistic keep
            // their defaults.
            Statistic = new InvoiceStatistic
            {
                DayStatistics = dayStatistics
            };
        }
    }
}
