/*
 * Checks that RegisterTypeIfMissing binds a type only when the kernel has no binding for it yet.
 * The service locator it registers keeps returning one instance and resolves through the kernel.
 */
using Belvinix.Common.Ninject;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.ServiceLocation;
using Ninject;
using Xunit;

namespace Belvinix.Tests.Common
{
    public class BelvinixInjectTests
    {
        private class OwnAggregator : EventAggregator
        {
        }

        [Fact]
        public void AMissingTypeIsRegisteredOnceAndServedThroughTheServiceLocator()
        {
            var kernel = new StandardKernel();
            kernel.RegisterTypeIfMissing<IServiceLocator, NinjectServiceLocatorAdapter>();
            kernel.Bind<IEventAggregator>().To<OwnAggregator>();

            // IEventAggregator is already bound to OwnAggregator, so this call must leave that
            // binding in place.
            kernel.RegisterTypeIfMissing<IEventAggregator, EventAggregator>();
            var locator = kernel.Get<IServiceLocator>();

            Assert.True(kernel.IsRegistered<IServiceLocator>());
            Assert.Same(locator, kernel.Get<IServiceLocator>());
            Assert.IsType<OwnAggregator>(locator.GetInstance<IEventAggregator>());
        }
    }
}
