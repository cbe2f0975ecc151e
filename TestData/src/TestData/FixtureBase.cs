/*
 * Gives test fixtures Moq mocks registered in the shared BelvinixInject kernel. MakeImports must
 * run first, because it replaces the kernel with a new StandardKernel and fills the mock
 * dictionary. GetMock, GetMockObject and SetMock read or replace entries in that dictionary, and
 * SetMock also rebinds the kernel. CreateNavigationContext adds Prism region and navigation
 * services to the same kernel and builds a NavigationContext from them. Probe simply holds a
 * payload value.
 */
namespace TestData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Belvinix.Common.Interfaces.Services;
    using Belvinix.Common.Ninject;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.ServiceLocation;
    using Moq;
    using Moq.Language;
    using Ninject;
    using Ninject.Syntax;

    /// <summary>
    /// Base fixture for a test class: it holds one Moq mock per imported interface type and binds
    /// each mock's object into the shared BelvinixInject kernel, so code resolved through the kernel
    /// gets the mocks.
    /// </summary>
    public abstract class FixtureBase<TSut>
    {
        public TSut Sut { get; set; }

        // implement this method to build a system-under-test object
        public virtual TSut Build()
        {
            return Sut;
        }

        /// <summary>
        /// Keyed by the mocked type. The non-generic Mock base lets mocks of different types share
        /// one dictionary.
        /// </summary>
        private readonly Dictionary<Type, Mock> _mocks = new Dictionary<Type, Mock>();

        /// <summary>
        /// Each call starts a new kernel, so bindings from earlier calls, including those from
        /// SetMock, are lost. Null entries are skipped.
        /// </summary>
        protected void MakeImports(params Type[] args)
        {
            BelvinixInject.Initialize(new StandardKernel());
            // Union appends the four service interfaces and drops duplicates, so passing
            // typeof(ILoggingService) still creates only one mock for it.
            args = args.Union(new[] { typeof(IPsmProxy), typeof(IChildWindowService), typeof(INavigationService), typeof(ILoggingService) }).ToArray(); // Always add IPsmProxy Mock
            foreach (Type arg in args)
            {
                if (arg == null) continue;
                // The type is known only at runtime, so Mock<arg> is built by reflection and then
                // stored and bound by its non-generic base.
                Mock mock = (Mock) Activator.CreateInstance(typeof(Mock<>).MakeGenericType(arg));
                _mocks[arg] = mock;
                BelvinixInject.Kernel.Bind(arg).ToConstant(mock.Object); // Bind mocks using Ninject
            }
        }

        public Mock<TMocked> GetMock<TMocked>() where TMocked : class
        {
            // Throws KeyNotFoundException if the type was not passed to MakeImports or SetMock.
            return (Mock<TMocked>) _mocks[typeof (TMocked)];
        }

        public TMocked GetMockObject<TMocked>() where TMocked : class
        {
            // Finds the mock by its runtime type, not by key. Single throws if no Mock<TMocked> is
            // stored.
            return _mocks.Values.OfType<Mock<TMocked>>().Single().Object;
        }

        public void SetMock<TMocked>(Mock<TMocked> mock) where TMocked : class
        {
            _mocks[typeof(TMocked)] = mock;
            // The old binding is removed first, because Ninject with two bindings for one type
            // cannot pick one when resolving.
            if (BelvinixInject.Kernel.IsRegistered<TMocked>()) BelvinixInject.Kernel.Unbind<TMocked>();
            BelvinixInject.Kernel.Bind<TMocked>().ToConstant(mock.Object);
        }

        protected NavigationContext CreateNavigationContext()
        {
            // RegisterTypeIfMissing keeps existing bindings, so mocks bound by MakeImports or
            // SetMock take precedence over these Prism types.
            BelvinixInject.Kernel.RegisterTypeIfMissing<IServiceLocator, NinjectServiceLocatorAdapter>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<IModuleInitializer, ModuleInitializer>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<IModuleManager, ModuleManager>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<RegionAdapterMappings, RegionAdapterMappings>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<IRegionManager, RegionManager>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<IEventAggregator, Microsoft.Practices.Prism.PubSubEvents.EventAggregator>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<IRegionViewRegistry, RegionViewRegistry>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<IRegionBehaviorFactory, RegionBehaviorFactory>();
            BelvinixInject.Kernel.RegisterTypeIfMissing<IRegionNavigationJournalEntry, RegionNavigationJournalEntry>(false);
            BelvinixInject.Kernel.RegisterTypeIfMissing<IRegionNavigationJournal, RegionNavigationJournal>(false);
            BelvinixInject.Kernel.RegisterTypeIfMissing<IRegionNavigationService, RegionNavigationService>(false);
            BelvinixInject.Kernel.RegisterTypeIfMissing<IRegionNavigationContentLoader, RegionNavigationContentLoader>();

            // The navigation service is built directly from the resolved parts. The context has no
            // URI (null) and empty navigation parameters.
            return new NavigationContext(
                new RegionNavigationService(
                    BelvinixInject.Get<IServiceLocator>(),
                    BelvinixInject.Get<IRegionNavigationContentLoader>(),
                    BelvinixInject.Get<IRegionNavigationJournal>()),
                null,
                new NavigationParameters());
        }
    }

    public class Probe<TPayload>
    {
        public TPayload Payload { get; set; }
    }
}
