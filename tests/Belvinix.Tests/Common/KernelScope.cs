using System;
using System.Globalization;
using System.Threading;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Microsoft.Practices.Prism.PubSubEvents;
using Moq;
using Ninject;
using Xunit;

namespace Belvinix.Tests.Common
{
    /// <summary>
    /// Tests that use the shared BelvinixInject kernel or the thread cultures run one at a time.
    /// </summary>
    [CollectionDefinition(Name)]
    public class KernelCollection
    {
        public const string Name = "BelvinixInject";
    }

    /// <summary>
    /// A fresh kernel as the program sets it up for a view model, with the services mocked. The
    /// window service has a WPF type, which Mono cannot load, and is bound as null. Disposing
    /// restores the cultures.
    /// </summary>
    public sealed class KernelScope : IDisposable
    {
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _uiCulture = Thread.CurrentThread.CurrentUICulture;

        public KernelScope()
        {
            BelvinixInject.Initialize(new StandardKernel());
            Kernel.Bind<IChildWindowService>().ToConstant(null);
            Kernel.Bind<IPsmProxy>().ToConstant(new Mock<IPsmProxy>().Object);
            Kernel.Bind<INavigationService>().ToConstant(Navigation.Object);
            Kernel.Bind<ILoggingService>().ToConstant(Logging.Object);
            Kernel.Bind<IEventAggregator>().To<EventAggregator>().InSingletonScope();
        }

        public IKernel Kernel => BelvinixInject.Kernel;

        public Mock<ILoggingService> Logging { get; } = new Mock<ILoggingService>();

        public Mock<INavigationService> Navigation { get; } = new Mock<INavigationService>();

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
            CultureInfo.DefaultThreadCurrentCulture = null;
            CultureInfo.DefaultThreadCurrentUICulture = null;
        }
    }
}
