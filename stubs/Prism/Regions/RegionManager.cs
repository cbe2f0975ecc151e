// Stand-in for Prism's region manager and the region services around it. The region manager
// keeps the view types registered per region; the others are only named as bindings or
// constructor arguments so far, and the shell adds what it calls.
using System;
using System.Collections.Generic;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
    }

    public class RegionManager : IRegionManager
    {
        private readonly Dictionary<string, List<Type>> _viewTypes = new Dictionary<string, List<Type>>();

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            lock (_viewTypes)
            {
                List<Type> types;
                if (!_viewTypes.TryGetValue(regionName, out types))
                    _viewTypes[regionName] = types = new List<Type>();
                types.Add(viewType);
            }
            return this;
        }
    }

    public class RegionAdapterMappings
    {
    }

    public interface IRegionViewRegistry
    {
    }

    public class RegionViewRegistry : IRegionViewRegistry
    {
    }

    public interface IRegionBehaviorFactory
    {
    }

    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
    }

    public interface IRegionNavigationJournalEntry
    {
    }

    public class RegionNavigationJournalEntry : IRegionNavigationJournalEntry
    {
    }

    public interface IRegionNavigationJournal
    {
    }

    public class RegionNavigationJournal : IRegionNavigationJournal
    {
    }

    public interface IRegionNavigationContentLoader
    {
    }

    public class RegionNavigationContentLoader : IRegionNavigationContentLoader
    {
        public RegionNavigationContentLoader(IServiceLocator serviceLocator)
        {
            ServiceLocator = serviceLocator;
        }

        public IServiceLocator ServiceLocator { get; }
    }

    public interface IRegionNavigationService
    {
        IRegionNavigationJournal Journal { get; }
    }

    public class RegionNavigationService : IRegionNavigationService
    {
        public RegionNavigationService(IServiceLocator serviceLocator, IRegionNavigationContentLoader regionNavigationContentLoader, IRegionNavigationJournal journal)
        {
            ServiceLocator = serviceLocator;
            ContentLoader = regionNavigationContentLoader;
            Journal = journal;
        }

        public IServiceLocator ServiceLocator { get; }

        public IRegionNavigationContentLoader ContentLoader { get; }

        public IRegionNavigationJournal Journal { get; }
    }
}
