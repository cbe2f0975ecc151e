/*
 * Binds the document service as one shared instance and the office handler transiently, so each
 * resolution creates a new handler.
 */
using Belvinix.Common.Interfaces.Services;
using Ninject.Modules;

namespace Belvinix.Client.Libs.OfficeIntegration
{
    public class OfficeIntegrationModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IDocumentService>().To<BelvinixDocumentService>().InSingletonScope();
            Bind<IOfficeSuiteHandler>().To<DocumentHandler>();
        }
    }
}
