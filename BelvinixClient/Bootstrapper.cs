using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Client.Libs.DeviceOpht;
using Belvinix.Client.Libs.OfficeIntegration;
using Belvinix.Client.Modules.Reporting;
using Belvinix.Client.Modules.PatientModule;
using Belvinix.Client.Modules.AccountingModule;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.ConsultationOphtModule;
using Belvinix.Client.Modules.UserModule;
using Belvinix.Client.Modules.UserModule.Views;
using Belvinix.Client.Views;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Ninject;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.Ninject;
using Belvinix.Common.Services;
using Belvinix.Common.Tools;
using Belvinix.DataAccess;
using Belvinix.DataAccess.Ninject;
using CardReader;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Ninject;
using Ninject.Modules;
using ServiceLocator = CommonServiceLocator.ServiceLocator;

namespace Belvinix.Client
{
    /// <summary>
    /// The program's start: builds the kernel with the shell's services, loads the libraries'
    /// Ninject modules and then the Prism modules, and switches between the login window and the
    /// main window.
    /// </summary>
    public class Bootstrapper : IBootstrapper
    {
        private IKernel _kernel;
        private MainWindow _mainWindow;
        private List<IRuntimeService> _runtimeServices;

        /// <summary>
        /// The Ninject modules of the libraries, loaded before the Prism modules. A library that
        /// has one adds it here.
        /// </summary>
        private static INinjectModule[] NinjectModules()
        {
            // The accounting module's Ninject module keeps the name it came with.
            return new INinjectModule[]
            {
                new DataAccessModule(), new OfficeIntegrationModule(),
                new Modules.AccountingModule.ConsultationOphtNinjectModule(), new AgendaNinjectModule(),
                new Modules.ConsultationOphtModule.ConsultationOphtNinjectModule()
            };
        }

        /// <summary>
        /// The Prism modules, made by the kernel and initialized in this order. A module adds its
        /// definition here.
        /// </summary>
        private static readonly Type[] PrismModules =
        {
            typeof(UserModuleDefinition), typeof(ReportingModuleDefinition), typeof(PatientModuleDefinition),
            typeof(AccountingModuleDefinition), typeof(AgendaModuleDefinition), typeof(ConsultationOphtModuleDefinition)
        };

        /// <summary>
        /// Started with arguments ("BelvinixClient.exe token [user id]"), another program has
        /// signed the user in already and the login window is skipped.
        /// </summary>
        public void Run(string[] args)
        {
            _kernel = new StandardKernel();
            BelvinixInject.Initialize(_kernel);

            _kernel.RegisterTypeIfMissing<IServiceLocator, NinjectServiceLocatorAdapter>();
            ServiceLocator.SetLocatorProvider(() => _kernel.Get<IServiceLocator>());
            _kernel.RegisterTypeIfMissing<IRegionManager, RegionManager>();
            _kernel.RegisterTypeIfMissing<IEventAggregator, EventAggregator>();

            // Every view model resolves Strings and the four services of ViewModelBase, and the login
            // view model the language, config and auth services: all are bound before any window.
            _kernel.Bind<Strings>().ToConstant(Strings.Singleton);
            _kernel.Bind<ILanguageService>().To<LanguageService>().InSingletonScope();
            _kernel.Bind<ILoggingService>().To<LoggingService>().InSingletonScope();
            _kernel.Bind<IPsmProxy>().To<PsmProxy>().InSingletonScope();
            _kernel.Bind<IChildWindowService>().To<ChildWindowService>().InSingletonScope();
            _kernel.Bind<INavigationService>().To<NavigationService>().InSingletonScope();
            _kernel.Bind<IConfigService<BelvinixConfig>>().To<ConfigService<BelvinixConfig>>().InSingletonScope();
            _kernel.Bind<IAuthService>().To<AuthService>().InSingletonScope();
            _kernel.Bind<IBootstrapper>().ToConstant(this);
            _kernel.Bind<IRuntimeService>().To<DeviceRuntimeService>().InSingletonScope();
            _kernel.Bind<IRuntimeService>().To<InsuranceCardReader>().InSingletonScope();

            _kernel.Bind<object>().To<Home>().Named(ViewNames.Home);
            _kernel.Bind<object>().To<Settings>().Named(NavigationService.Settings);
            _kernel.Get<IRegionManager>().RegisterViewWithRegion(RegionNames.Navigation, typeof(NavigationView));

            _kernel.Load(NinjectModules());
            foreach (var module in PrismModules)
                ((IModule)_kernel.Get(module, null)).Initialize();

            if (args.Length > 0)
                AutoLogin(args[0], args.Length > 1 ? int.Parse(args[1]) : 1);
            else
                ShowLoginWindow();
        }

        /// <summary>
        /// The login window opens before the main window closes, so the program keeps running.
        /// </summary>
        public void ShowLoginWindow()
        {
            var mainWindow = _mainWindow;
            _mainWindow = null;
            _kernel.Get<IChildWindowService>().MainWindow = null;
            new LoginWindow().Show();
            mainWindow?.Close();
        }

        /// <summary>
        /// A new main window for each login; the footer and the home screen load for the signed-in
        /// user. The server configuration that the login cached sets the log level and the log
        /// monitor. The runtime services start once, before the first main window, whose views may
        /// already ask for the device manager that the device service binds.
        /// </summary>
        public void ShowMainWindow()
        {
            var cache = _kernel.Get<ICacheRepository>();
            _kernel.Get<ILoggingService>().SetLogLevel(cache.ServerConfig.MininumLogLevel);
            var psmProxy = _kernel.Get<IPsmProxy>();
            psmProxy.IsEnabled = cache.ServerConfig.EnablePsm;
            psmProxy.PsmServer = cache.PsmServer;
            psmProxy.SiteToken = cache.PsmSite;
            psmProxy.MachineName = cache.PsmMachine;
            psmProxy.Connect();

            if (_runtimeServices == null)
            {
                _runtimeServices = _kernel.GetAll(typeof(IRuntimeService)).Cast<IRuntimeService>().ToList();
                // The cards read go to the cache that the new patient's card window lists.
                _runtimeServices.OfType<InsuranceCardReader>().Single().CardRead +=
                    ((InsuranceCardRepository)_kernel.Get<IInsuranceCardRepository>()).OnCardRead;
                _runtimeServices.ForEach(service => service.Start());
            }

            // Modules that keep something per user (the consultation's text shortcuts) load it.
            _kernel.Get<IEventAggregator>().GetEvent<LoggedInEvent>().Publish(_kernel.Get<IAuthService>().AuthenticatedUser);

            _mainWindow = new MainWindow();
            _kernel.Get<IChildWindowService>().MainWindow = _mainWindow;
            _mainWindow.Show();

            var loggingService = _kernel.Get<ILoggingService>();
            _kernel.Get<IRegionManager>().RequestNavigate(RegionNames.Footer, nameof(Footer), result =>
            {
                if (result.Error != null)
                    loggingService.Log(result.Error);
            }, null);
            _kernel.Get<INavigationService>().ToHome();
        }

        public void Stop()
        {
            _runtimeServices?.ForEach(service => service.Stop());
        }

        /// <summary>
        /// Applies the workstation's last language and builds the cache for the user as the login
        /// does; an unknown user or a failure leads to the login window.
        /// </summary>
        private async void AutoLogin(string token, int userId)
        {
            try
            {
                var cache = _kernel.Get<ICacheRepository>();
                _kernel.Get<ILanguageService>().ChangeLanguage(cache.LastUsedCulture);
                var authService = _kernel.Get<IAuthService>();
                authService.InjectToken(token, userId);
                if (authService.IsAuthenticated)
                {
                    await cache.BuildCache(authService.AuthenticatedUser.Id);
                    ShowMainWindow();
                    return;
                }
            }
            catch (Exception ex)
            {
                _kernel.Get<ILoggingService>().Log(ex);
            }
            ShowLoginWindow();
        }
    }
}
