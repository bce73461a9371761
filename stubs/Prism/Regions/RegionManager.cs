// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions.IRegionManager, RegionManager (with its
// RegionName and RegionManager attached properties) and RegionManagerExtensions.AddToRegion.
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        /// <summary>Shows a view of viewType in the region, now if the region exists, else when it is created.</summary>
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
    }

    public static class RegionManagerExtensions
    {
        public static IRegionManager AddToRegion(this IRegionManager regionManager, string regionName, object view)
        {
            regionManager.Regions[regionName].Add(view);
            return regionManager;
        }
    }

    public class RegionManager : IRegionManager
    {
        private readonly RegionCollection _regions = new RegionCollection();
        private readonly Dictionary<string, List<Type>> _registeredViews = new Dictionary<string, List<Type>>();

        public IRegionCollection Regions { get { return _regions; } }

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            List<Type> types;
            if (!_registeredViews.TryGetValue(regionName, out types)) _registeredViews[regionName] = types = new List<Type>();
            types.Add(viewType);
            if (_regions.Contains(regionName)) _regions[regionName].Add(CreateView(viewType));
            return this;
        }

        private static object CreateView(Type viewType)
        {
            return ServiceLocator.Current.GetInstance(viewType);
        }

        /// <summary>Adds the region, then the views registered for it so far.</summary>
        private void AddRegion(IRegion region)
        {
            _regions.Add(region);
            List<Type> types;
            if (_registeredViews.TryGetValue(region.Name, out types))
                foreach (Type viewType in types.ToArray()) region.Add(CreateView(viewType));
        }

        #region Attached properties

        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), null);

        public static readonly DependencyProperty RegionManagerProperty =
            DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), null);

        /// <summary>Controls named as regions that have no region yet.</summary>
        private static readonly List<DependencyObject> PendingTargets = new List<DependencyObject>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
            PendingTargets.Add(regionTarget);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        /// <summary>
        /// Creates the region of each named control that has a region manager on itself or an
        /// ancestor, through the adapter for the control's type.
        /// </summary>
        public static void UpdateRegions()
        {
            foreach (DependencyObject target in PendingTargets.ToArray())
            {
                RegionManager manager = null;
                for (DependencyObject e = target; e != null && manager == null; e = (e as FrameworkElement)?.Parent)
                    manager = GetRegionManager(e) as RegionManager;
                if (manager == null) continue;
                PendingTargets.Remove(target);
                manager.AddRegion(RegionAdapters.CreateRegion(target, GetRegionName(target)));
            }
        }

        #endregion
    }
}
