/*
 * Backs an invoice-creation view. It holds the lists of selectable staff, billers, billing modes,
 * billing laws and treatment reasons, plus the chosen service provider and date, and raises a
 * change notification for each. The injected constructor fills the enumeration lists at once.
 * LoadData later reads staff and billers from Main's cache repository and, on its first run only,
 * picks a default provider and today's date. The parameterless constructor fills every property
 * with generated test data instead. Main must be set before LoadData runs, since LoadData reads
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.ViewModel;
using Belvinix.Common.Interfaces.Entities;
using Ninject;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Config;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class InvoiceVM : ViewModelBase
    {
        #region Properties

        private IEnumerable<IStaff> staffMembers;
        public IEnumerable<IStaff> StaffMembers
        {
            get { return staffMembers; }
            set
            {
                // This is a reference comparison, so assigning a new list instance raises the
                // notification even when its contents are the same.
                if (staffMembers == value) return;
                staffMembers = value;
                OnPropertyChanged("StaffMembers");
            }
        }

        private IEnumerable<IDoctor> billers;
        public IEnumerable<IDoctor> Billers
        {
            get { return billers; }
            set
            {
                if (billers == value) return;
                billers = value;
                OnPropertyChanged("Billers");
            }
        }


        private IEnumerable<BillingModeType> billingTypes;
        public IEnumerable<BillingModeType> BillingTypes
        {
            get { return billingTypes; }
            set
            {
                if (billingTypes == value) return;
                billingTypes = value;
                OnPropertyChanged("BillingTypes");
            }
        }

        private IEnumerable<BillingLawType> billingLaws;
        public IEnumerable<BillingLawType> BillingLaws
        {
            get { return billingLaws; }
            set
            {
                if (billingLaws == value) return;
                billingLaws = value;
                OnPropertyChanged("BillingLaws");
            }
        }

        private IEnumerable<TreatmentReasonType> treatmentReasonTypes;
        public IEnumerable<TreatmentReasonType> TreatmentReasonTypes
        {
            get { return treatmentReasonTypes; }
            set
            {
                if (treatmentReasonTypes == value) return;
                treatmentReasonTypes = value;
                OnPropertyChanged("TreatmentReasonTypes");
            }
        }

        private IStaff newServiceProvider;
        public IStaff NewServiceProvider
        {
            get { return newServiceProvider; }
            set
            {
                if (newServiceProvider == value) return;
                newServiceProvider = value;
                OnPropertyChanged("NewServiceProvider");
            }
        }

        private DateTime newDate;
        public DateTime NewDate
        {
            get { return newDate; }
            set
            {
                // DateTime compares by value, so assigning an equal date raises no notification.
                if (DateTime.Equals(newDate, value)) return;
                newDate = value;
                OnPropertyChanged("NewDate");
            }
        }

        private AccountingMainVM main;

        public AccountingMainVM Main
        {
            get { return main; }
            set
            {
                if (main == value) return;
                main = value;
                OnPropertyChanged("Main");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Ninject uses this constructor and supplies the AccountingMainVM that LoadData later
        /// reads from.
        /// </summary>
        [Inject]
        public InvoiceVM(AccountingMainVM main)
        {
            Main = main;
            BillingTypes = Enumeration.GetAll<BillingModeType>();
            BillingLaws = Enumeration.GetAll<BillingLawType>();
            TreatmentReasonTypes = Enumeration.GetAll<TreatmentReasonType>();
        }

        /// <summary>
        /// Used without injection: every property, Main included, comes from GenerateTestData.
        /// </summary>
        public InvoiceVM()
        {
            GenerateTestData();
        }

        #endregion

        #region Methods

        public override async Task LoadData()
        {
            try
            {
                // The finally block resets IsBusy whether loading succeeds or fails.
                IsBusy = true;
                // ToList runs the query once, so later lookups reuse the active staff, ordered by
                // Token, without filtering again.
                StaffMembers =
                    Main.CacheRepository.AllUsers.OfType<IStaff>()
                        .Where(x => !x.IsInactive)
                        .OrderBy(x => x.Token)
                        .ToList();

                // Keeps only active doctors that are allowed to send invoices.
                Billers =
                    Main.CacheRepository.AllUsers.OfType<IDoctor>()
                        .Where(x => x.CanSendInvoices)
                        .Where(x => !x.IsInactive)
                        .OrderBy(x => x.Token)
                        .ToList();

                var accountingConfig = Main.CacheRepository.ServerConfig.AccountingConfig;
                var loggedInId = Main.AuthService.AuthenticatedUser.Id;
                // If a biller-specific setting exists for the logged-in user's id, this resolves
                // to that same id. Otherwise it falls back to the default setting's FixedBillerId,
                // so user 7 with no entry gets the default's id.
                var fixedBillerId =
                    accountingConfig.BillerSpecificSettings.FirstOrDefault(x => x.BillerId == loggedInId)?.BillerId
                    ?? accountingConfig.DefaultAccountingSetting.FixedBillerId;

                var loggedInUserId = Main.AuthService.AuthenticatedUser.Id;

                // Defaults are set only on the first call, so a reload keeps the provider and date
                // the user has already chosen.
                if (!_isInitialized)
                {
                    _isInitialized = true;
                    // The order of preference is the staff member matching the fixed biller, then
                    // the logged-in user, then the first staff member. First throws on an empty
                    // list, and the catch below reports that as a loading error.
                    NewServiceProvider = StaffMembers.FirstOrDefault(s => s.Id == fixedBillerId)
                                         ?? StaffMembers.FirstOrDefault(s => s.Id == loggedInUserId) ??
                                         StaffMembers.First();
                    NewDate = DateTime.Today;
                }
            }
            catch (Exception ex)
            {
                // Loading failures are shown in an error window rather than passed on to the
                // caller.
                await ChildWindowService.ShowLoadingErrorWindowAsync(ex, global::Common.Enums.LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private bool _isInitialized;

        private void GenerateTestData()
        {
            // DoctorBuilder produces three entries per call, and doctors fill both the staff and
            // biller lists.
            StaffMembers = new TestData.Builders.DoctorBuilder().Get(3);
            Billers = new TestData.Builders.DoctorBuilder().Get(3);
            BillingTypes = Enumeration.GetAll<BillingModeType>();
            BillingLaws = Enumeration.GetAll<BillingLawType>();
            TreatmentReasonTypes = Enumeration.GetAll<TreatmentReasonType>();
            NewServiceProvider = StaffMembers.First();
            NewDate = DateTime.Today;
            // Main is created directly here rather than injected.
            Main = new AccountingMainVM(false);
        }

        #endregion
    }
}
