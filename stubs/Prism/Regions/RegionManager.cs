// Stand-in for Prism's region manager and the region services around it. A region is a
// ContentControl (one view shown at a time) or an ItemsControl (all its views shown) named through
// the RegionName attached property. Views registered with a region are made, through the service
// locator, when the region appears; RequestNavigate shows a view by name, asking the view that is
// left, and then its DataContext, to confirm first. The other classes are only named as bindings
// or constructor arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.ServiceLocation;
using ServiceLocator = CommonServiceLocator.ServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);

        void RequestNavigate(string regionName, string source, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters);
    }

    public class RegionManager : IRegionManager
    {
        private readonly Dictionary<string, List<Type>> _viewTypes = new Dictionary<string, List<Type>>();
        private readonly Dictionary<string, Region> _regions = new Dictionary<string, Region>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(Attached.RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(Attached.RegionNameProperty);
        }

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            List<Type> types;
            if (!_viewTypes.TryGetValue(regionName, out types))
                _viewTypes[regionName] = types = new List<Type>();
            types.Add(viewType);

            Region region;
            if (_regions.TryGetValue(regionName, out region))
                region.Add(viewType.Name, ServiceLocator.Current.GetInstance(viewType));
            return this;
        }

        /// <summary>
        /// Reuses a view of the region whose type is named like the source (or, in an ItemsControl
        /// region, that was made for that name) and whose view model agrees; else makes the view
        /// bound under that name. A failure goes to the callback, never to the caller.
        /// </summary>
        public void RequestNavigate(string regionName, string source, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters)
        {
            var context = new NavigationContext(null, new Uri(source, UriKind.Relative), navigationParameters);
            Region region;
            if (!_regions.TryGetValue(regionName, out region))
            {
                navigationCallback(new NavigationResult(new InvalidOperationException("No region named " + regionName + ".")));
                return;
            }

            var target = region.Find(source, context);
            var left = region.ActiveView;
            Action<bool> proceed = canLeave =>
            {
                if (!canLeave)
                {
                    navigationCallback(new NavigationResult(false));
                    return;
                }
                try
                {
                    if (target == null)
                        region.Add(source, target = ServiceLocator.Current.GetInstance<object>(source));
                    if (left != null && left != target)
                        (DataContextOf(left) as INavigationAware)?.OnNavigatedFrom(context);
                    region.Activate(target);
                    (DataContextOf(target) as INavigationAware)?.OnNavigatedTo(context);
                }
                catch (Exception ex)
                {
                    navigationCallback(new NavigationResult(ex));
                    return;
                }
                navigationCallback(new NavigationResult(true));
            };

            // As in Prism, the view that is left is asked first and then its DataContext.
            var leaving = left != null && left != target;
            Action<object, Action<bool>> confirm = (candidate, next) =>
            {
                var request = leaving ? candidate as IConfirmNavigationRequest : null;
                if (request != null)
                    request.ConfirmNavigationRequest(context, next);
                else
                    next(true);
            };
            confirm(left, canLeave =>
            {
                if (canLeave)
                    confirm(DataContextOf(left), proceed);
                else
                    proceed(false);
            });
        }

        private static object DataContextOf(object view)
        {
            return (view as FrameworkElement)?.DataContext;
        }

        /// <summary>
        /// A control named as a region replaces an earlier region of that name (a window shown
        /// anew), and gets the views registered with it.
        /// </summary>
        private void AddRegion(string regionName, DependencyObject host)
        {
            var region = new Region(host);
            _regions[regionName] = region;
            List<Type> types;
            if (_viewTypes.TryGetValue(regionName, out types))
                foreach (var type in types)
                    region.Add(type.Name, ServiceLocator.Current.GetInstance(type));
        }

        private static class Attached
        {
            public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
                "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

            private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
            {
                var regionName = e.NewValue as string;
                if (regionName != null)
                    ((RegionManager)ServiceLocator.Current.GetInstance<IRegionManager>()).AddRegion(regionName, host);
            }
        }

        private class Region
        {
            private readonly object _host;
            private readonly List<KeyValuePair<string, object>> _views = new List<KeyValuePair<string, object>>();

            public Region(object host)
            {
                _host = host;
            }

            public object ActiveView
            {
                get { return (_host as ContentControl)?.Content; }
            }

            public object Find(string name, NavigationContext context)
            {
                return _views
                    .Where(v => v.Value.GetType().Name == name || v.Value.GetType().FullName == name || (v.Key == name && _host is ItemsControl))
                    .Select(v => v.Value)
                    .FirstOrDefault(v => (DataContextOf(v) as INavigationAware)?.IsNavigationTarget(context) ?? true);
            }

            public void Add(string name, object view)
            {
                _views.Add(new KeyValuePair<string, object>(name, view));
                var items = _host as ItemsControl;
                if (items != null)
                    items.Items.Add(view);
                else if (ActiveView == null)
                    Activate(view);
            }

            public void Activate(object view)
            {
                var content = _host as ContentControl;
                if (content != null)
                    content.Content = view;
            }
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
