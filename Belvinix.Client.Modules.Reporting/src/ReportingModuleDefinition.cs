using Belvinix.Client.Modules.Reporting.Views;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Microsoft.Practices.Prism.Modularity;

namespace Belvinix.Client.Modules.Reporting
{
    /// <summary>
    /// Prism module that binds each reporting view in the shared kernel under its view name, so
    /// navigation finds it.
    /// </summary>
    public class ReportingModuleDefinition : IModule
    {
        public void Initialize()
        {
            var kernel = BelvinixInject.Kernel;

            kernel.Bind<object>().To<PickReport>().Named(ViewNames.ReportingPickReport);
            kernel.Bind<object>().To<CreateReport>().Named(ViewNames.ReportingCreateReport);
            kernel.Bind<object>().To<ReportingCategorySettings>().Named(ViewNames.ReportingCategorySettings);
            kernel.Bind<object>().To<ReportingTemplateSettings>().Named(ViewNames.ReportingTemplateSettings);
        }
    }
}
