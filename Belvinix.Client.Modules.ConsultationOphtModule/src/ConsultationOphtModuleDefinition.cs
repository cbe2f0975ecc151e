using System;
using System.Linq;
using Belvinix.Client.Modules.ConsultationOphtModule.ChildWindowService;
using Belvinix.Client.Modules.ConsultationOphtModule.Views;
using Belvinix.Common.Classes;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Ninject.Modules;

namespace Belvinix.Client.Modules.ConsultationOphtModule
{
    /// <summary>
    /// Prism module that puts the device-data badge, the patient classifications and the
    /// consultation search in their shell regions and binds each consultation view in the shared
    /// kernel under its view name. At each login it loads the user's text shortcuts.
    /// </summary>
    public class ConsultationOphtModuleDefinition : IModule
    {
        public IRegionManager RegionManager { get; private set; }
        public IEventAggregator EventAggregator { get; private set; }

        public ConsultationOphtModuleDefinition(IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            RegionManager = regionManager;
            EventAggregator = eventAggregator;
        }

        public void Initialize()
        {
            // HEADER
            RegionManager.RegisterViewWithRegion(RegionNames.Header_DataNotification, typeof(DataNotification));
            RegionManager.RegisterViewWithRegion(RegionNames.Header_Classifications, typeof(OphtPatientClassifications));
            RegionManager.RegisterViewWithRegion(RegionNames.ConsultationSearch, typeof(ConsultationSearch));

            // KERNEL
            var kernel = BelvinixInject.Kernel;
            kernel.Bind<object>().To<ConsultationMain>().Named(ViewNames.ConsultationOphtMain);
            kernel.Bind<object>().To<AutocompleteSettings>().Named(ViewNames.ConsultationAutoCompleteSettings);
            kernel.Bind<object>().To<DeviceSettings>().Named(ViewNames.ConsultationDeviceSettings);
            kernel.Bind<object>().To<FullHistory>().Named(ViewNames.ConsultationFullHistory);
            kernel.Bind<object>().To<RefractionHistory>().Named(ViewNames.ConsultationRefractionHistory);

            // SHORTCUTS: the signed-in user's own expand in the text fields; the settings screen
            // replaces them when it saves.
            EventAggregator.GetEvent<LoggedInEvent>().Subscribe(LoadAutocompletes);
        }

        private static async void LoadAutocompletes(IUser user)
        {
            try
            {
                var autocompletes = await BelvinixInject.Get<IConsultationRepository>().GetAutocompletesForUser(user.Id);
                AutocompleteHelper.Entries = autocompletes.ToList();
            }
            catch (Exception ex)
            {
                BelvinixInject.Get<ILoggingService>().Log(ex);
            }
        }
    }

    /// <summary>
    /// Binds the consultation's dialog service for whichever kernel loads this module.
    /// </summary>
    public class ConsultationOphtNinjectModule : NinjectModule
    {
        public override void Load()
        {
            Kernel.Bind<IOphtChildWindowService>().To<OphtChildWindowService>();
        }
    }
}
