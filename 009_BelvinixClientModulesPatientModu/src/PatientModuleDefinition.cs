using Belvinix.Client.Modules.PatientModule.ChildWindowService;
using Belvinix.Client.Modules.PatientModule.Views;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Microsoft.Practices.Prism.Modularity;
using Ninject.Modules;

namespace Belvinix.Client.Modules.PatientModule
{
    /// <summary>
    /// Prism module that binds the patient screen and the insurer settings in the shared kernel
    /// under their view names.
    /// </summary>
    public class PatientModuleDefinition : IModule
    {
        public void Initialize()
        {
            var kernel = BelvinixInject.Kernel;

            kernel.Bind<object>().To<PatientDetail>().Named(ViewNames.PatientDetail);
            kernel.Bind<object>().To<InsuranceSettings>().Named(ViewNames.InsuranceSettings);
        }
    }

    /// <summary>
    /// Binds the patient dialogs, which the agenda and the todos open as well.
    /// </summary>
    public class PatientNinjectModule : NinjectModule
    {
        public override void Load()
        {
            Kernel.Bind<IPatientChildWindowService>().To<PatientChildWindowService>();
        }
    }
}
