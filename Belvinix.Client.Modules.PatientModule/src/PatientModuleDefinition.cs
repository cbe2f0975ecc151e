using Belvinix.Client.Modules.PatientModule.ChildWindowService;
using Belvinix.Client.Modules.PatientModule.Views;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Microsoft.Practices.Prism.Modularity;

namespace Belvinix.Client.Modules.PatientModule
{
    /// <summary>
    /// Prism module that binds the patient screen and the insurer settings under their view names,
    /// and the patient dialogs, which the agenda and the todos open as well, in the shared kernel.
    /// </summary>
    public class PatientModuleDefinition : IModule
    {
        public void Initialize()
        {
            var kernel = BelvinixInject.Kernel;
            kernel.Bind<object>().To<PatientDetail>().Named(ViewNames.PatientDetail);
            kernel.Bind<object>().To<InsuranceSettings>().Named(ViewNames.InsuranceSettings);
            kernel.Bind<IPatientChildWindowService>().To<PatientChildWindowService>();
        }
    }
}
