// Stand-in for Prism 6's Prism.Regions.RegionManager: the RegionName attached property, view discovery and navigation by view name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.ServiceLocation;

namespace Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager),
                new PropertyMetadata(OnRegionNameChanged));

        // Controls named as regions that no region manager has taken up yet.
        private static readonly List<DependencyObject> PendingRegionTargets = new List<DependencyObject>();

        private readonly Dictionary<string, Region> _regions = new Dictionary<string, Region>();
        private readonly Dictionary<string, List<Type>> _registeredViews = new Dictionary<string, List<Type>>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PendingRegionTargets.Add(d);
        }

        /// <summary>
        /// Creates the regions of every control named so far and fills each with the views
        /// registered for its name.
        /// </summary>
        internal void UpdateRegions()
        {
            DependencyObject[] targets = PendingRegionTargets.ToArray();
            PendingRegionTargets.Clear();
            foreach (DependencyObject target in targets)
            {
                string regionName = GetRegionName(target);
                var region = new Region((ContentControl)target);
                _regions[regionName] = region;
                List<Type> viewTypes;
                if (_registeredViews.TryGetValue(regionName, out viewTypes))
                {
                    foreach (Type viewType in viewTypes)
                    {
                        region.Add(ServiceLocator.Current.GetInstance(viewType, null));
                    }
                }
            }
        }

        /// <summary>
        /// Remembers the view type for the region; a region that already exists gets the view at once,
        /// one created later when it is created.
        /// </summary>
        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            List<Type> viewTypes;
            if (!_registeredViews.TryGetValue(regionName, out viewTypes))
            {
                viewTypes = new List<Type>();
                _registeredViews[regionName] = viewTypes;
            }
            viewTypes.Add(viewType);
            Region region;
            if (_regions.TryGetValue(regionName, out region))
            {
                region.Add(ServiceLocator.Current.GetInstance(viewType, null));
            }
            return this;
        }

        /// <summary>
        /// Shows the view registered for navigation under <paramref name="source"/>, reusing a view of
        /// that name already in the region unless it or its view model declines to be the target.
        /// A region that does not exist is not navigated.
        /// </summary>
        public void RequestNavigate(string regionName, string source)
        {
            Region region;
            if (!_regions.TryGetValue(regionName, out region))
            {
                return;
            }
            var navigationContext = new NavigationContext();
            if (region.ActiveView != null)
            {
                ForViewAndViewModel<INavigationAware>(region.ActiveView, aware => aware.OnNavigatedFrom(navigationContext));
            }
            object view = region.Views.FirstOrDefault(candidate => candidate.GetType().Name == source
                && IsNavigationTarget(candidate, navigationContext));
            if (view == null)
            {
                view = ServiceLocator.Current.GetInstance(typeof(object), source);
                region.Add(view);
            }
            region.Activate(view);
            ForViewAndViewModel<INavigationAware>(view, aware => aware.OnNavigatedTo(navigationContext));
        }

        private static bool IsNavigationTarget(object view, NavigationContext navigationContext)
        {
            bool isTarget = true;
            ForViewAndViewModel<INavigationAware>(view, aware => isTarget &= aware.IsNavigationTarget(navigationContext));
            return isTarget;
        }

        internal static void ForViewAndViewModel<T>(object view, Action<T> action) where T : class
        {
            T viewPart = view as T;
            if (viewPart != null)
            {
                action(viewPart);
            }
            var element = view as FrameworkElement;
            T viewModelPart = element?.DataContext as T;
            if (viewModelPart != null && !ReferenceEquals(viewModelPart, viewPart))
            {
                action(viewModelPart);
            }
        }
    }
}
