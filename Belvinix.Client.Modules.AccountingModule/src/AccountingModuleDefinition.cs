/*
 * Registers the accounting module's views. Initialize first attaches the invoice statistics view
 * to the home page's bottom-middle region through the Prism region manager. It then binds each
 * accounting view type in the shared BelvinixInject kernel under a view-name key. A separate
 * NinjectModule binds the accounting child-window service interface to its implementation.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Belvinix.Client.Modules.AccountingModule.Views;
using Ninject;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Ninject.Modules;

namespace Belvinix.Client.Modules.AccountingModule
{	
    public class AccountingModuleDefinition : IModule
    {
        public IRegionManager RegionManager { get; private set; }
        public ILanguageService LanguageService { get; private set; }

        public AccountingModuleDefinition (ILanguageService languageService,IRegionManager regionManager)
        {
            LanguageService = languageService;
            RegionManager = regionManager;
        }

        /// <summary>
        /// Needs RegionManager set by the constructor, since it is the first thing used here.
        /// </summary>
        public void Initialize ()
        {
            // HOME
            RegionManager.RegisterViewWithRegion(RegionNames.Home_BottomMiddle,
                typeof(UserInvoicesStatistic));


            // KERNEL
            var kernel = BelvinixInject.Kernel;
            
            // Every view is bound to the same service type, object, and differs only by its name.
            // A caller must resolve it with that name, and no two bindings below may share a name.
            kernel.Bind<object>().To<Main>().Named(ViewNames.AccountingMain);
            kernel.Bind<object>().To<BlockSettings>().Named(ViewNames.AccountingBlockSettings);
            kernel.Bind<object>().To<InvoiceOverview>().Named(ViewNames.AccountingInvoiceOverview);
            kernel.Bind<object>().To<Open>().Named(ViewNames.AccountingOpenInvoices);
            kernel.Bind<object>().To<Invalid>().Named(ViewNames.AccountingInvalidInvoices);
			kernel.Bind<object>().To<Sent>().Named(ViewNames.AccountingSentInvoices);
			kernel.Bind<object>().To<Rejected>().Named(ViewNames.AccountingRejectedInvoices);
			kernel.Bind<object>().To<Reminded>().Named(ViewNames.AccountingRemindedInvoices);
			kernel.Bind<object>().To<Paid>().Named(ViewNames.AccountingPaidInvoices);
            kernel.Bind<object>().To<Bookings>().Named(ViewNames.AccountingBookings);
            kernel.Bind<object>().To<DrugStatistics>().Named(ViewNames.AccountingDrugStatistic);
            kernel.Bind<object>().To<FavouriteSettings>().Named(ViewNames.AccountingFavouriteSettings);
            kernel.Bind<object>().To<Options>().Named(ViewNames.AccountingServerSettings);
            kernel.Bind<object>().To<ServiceSettings>().Named(ViewNames.AccountingServiceSettings);
            kernel.Bind<object>().To<Statistic>().Named(ViewNames.AccountingStatistic);
            kernel.Bind<object>().To<TaxPointValueSettings>().Named(ViewNames.AccountingTpvSettings);
            kernel.Bind<object>().To<UserSettings>().Named(ViewNames.AccountingUserSettings);
        }
    }

    public class ConsultationOphtNinjectModule : NinjectModule
    {
        public override void Load ()
        {
            // Each request for IAccountingChildWindowService from a kernel that loads this module
            // gets a new AccountingChildWindowSerivce, as no scope is set.
            Kernel.Bind<Common.Interfaces.Services.IAccountingChildWindowService>()
                .To<ChildWindowService.AccountingChildWindowSerivce>();
        }
    }
}
