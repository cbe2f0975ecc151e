using Belvinix.Client.Modules.UserModule.ChildWindowService;
using Belvinix.Client.Modules.UserModule.Views;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Belvinix.Client.Modules.UserModule
{
    /// <summary>
    /// Prism module that puts the login form, the footer and the todo panel into their regions,
    /// binds the user administration and the todos under their view names and the user dialogs in
    /// the shared kernel.
    /// </summary>
    public class UserModuleDefinition : IModule
    {
        public IRegionManager RegionManager { get; private set; }

        public UserModuleDefinition(IRegionManager regionManager)
        {
            RegionManager = regionManager;
        }

        public void Initialize()
        {
            RegionManager.RegisterViewWithRegion(RegionNames.Login, typeof(Login));
            RegionManager.RegisterViewWithRegion(RegionNames.Footer, typeof(Footer));
            RegionManager.RegisterViewWithRegion(RegionNames.Home_Right, typeof(HomeTodoPanel));

            var kernel = BelvinixInject.Kernel;
            kernel.Bind<object>().To<UserAdmin>().Named(ViewNames.UserAdmin);
            // The todo screen is the home panel's list of the user's open todos.
            kernel.Bind<object>().To<HomeTodoPanel>().Named(ViewNames.UserTodos);
            kernel.Bind<IUserChildWindowService>().To<UserChildWindowService>();
        }
    }
}
