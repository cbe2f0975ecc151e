using Belvinix.Client.Modules.AgendaModule.ChildWindowService;
using Belvinix.Client.Modules.AgendaModule.Views;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Common.Interfaces;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Ninject.Modules;

namespace Belvinix.Client.Modules.AgendaModule
{
    /// <summary>
    /// Prism module that puts the agenda panels on the home page, the header and the settings, and
    /// binds each agenda view in the shared kernel under its view name.
    /// </summary>
    public class AgendaModuleDefinition : IModule
    {
        public IRegionManager RegionManager { get; private set; }

        public AgendaModuleDefinition(IRegionManager regionManager)
        {
            RegionManager = regionManager;
        }

        public void Initialize()
        {
            // HOME AND HEADER
            RegionManager.RegisterViewWithRegion(RegionNames.Home_TopLeft, typeof(HomePanel));
            RegionManager.RegisterViewWithRegion(RegionNames.Home_TopMiddle, typeof(HomeReminderPanel));
            RegionManager.RegisterViewWithRegion(RegionNames.Home_BottomLeft, typeof(PresentPatients));
            RegionManager.RegisterViewWithRegion(RegionNames.Header_Appointments, typeof(HeaderPanel));

            // SETTINGS
            RegionManager.RegisterViewWithRegion(RegionNames.Settings_Agenda, typeof(AgendaSettings));

            // KERNEL
            var kernel = BelvinixInject.Kernel;
            kernel.Bind<object>().To<AgendaMain>().Named(ViewNames.Agenda);
            kernel.Bind<object>().To<AppointmentReminderOverview>().Named(ViewNames.AgendaAppointmentReminderOverview);
            kernel.Bind<object>().To<AgendaTextFavouritesSettings>().Named(ViewNames.AgendaTextFavouriteSettings);
            kernel.Bind<object>().To<AppointmentSearch>().Named(ViewNames.AgendaAppointmentSearch);
            kernel.Bind<object>().To<HomeReminderPanel>().Named(ViewNames.AgendaHomeReminderPanel);
            kernel.Bind<object>().To<WeekView>().Named(ViewNames.AgendaWeekView);
            kernel.Bind<object>().To<RecurringAppointmentDetail>().Named(ViewNames.AgendaRecurringAppointmentDetail);
            kernel.Bind<object>().To<OperationPlanning>().Named(ViewNames.AgendaOperationPlanning);
            kernel.Bind<object>().To<OperationSchemas>().Named(ViewNames.AgendaOperationSchemaSettings);
        }
    }

    /// <summary>
    /// Binds the agenda's dialogs and the date source for whichever kernel loads this module; the
    /// agenda business engine comes with the data access module.
    /// </summary>
    public class AgendaNinjectModule : NinjectModule
    {
        public override void Load()
        {
            Kernel.Bind<IAgendaChildWindowService>().To<AgendaChildWindowService>();
            Kernel.Bind<IDateProvider>().To<DateProvider>();
        }
    }
}
