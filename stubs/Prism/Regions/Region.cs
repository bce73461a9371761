// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions region types (IRegion, IViewsCollection,
// IRegionCollection, Region, SingleActiveRegion, AllActiveRegion).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
    }

    public interface IRegion
    {
        string Name { get; }
        IViewsCollection Views { get; }
        IViewsCollection ActiveViews { get; }
        void Add(object view);
        void Add(object view, string viewName);
        void Remove(object view);
        void Activate(object view);
        void Deactivate(object view);
        object GetView(string viewName);
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    internal class ViewsCollection : ObservableCollection<object>, IViewsCollection
    {
    }

    /// <summary>Holds the views added to it and which of them are active.</summary>
    public class Region : IRegion
    {
        private readonly ViewsCollection _views = new ViewsCollection();
        private readonly ViewsCollection _activeViews = new ViewsCollection();
        private readonly Dictionary<string, object> _named = new Dictionary<string, object>();

        public Region(string name) { Name = name; }

        public string Name { get; private set; }
        public IViewsCollection Views { get { return _views; } }
        public IViewsCollection ActiveViews { get { return _activeViews; } }

        public void Add(object view) { Add(view, null); }

        public virtual void Add(object view, string viewName)
        {
            if (viewName != null)
            {
                if (_named.ContainsKey(viewName))
                    throw new InvalidOperationException("A view named " + viewName + " is already in region " + Name + ".");
                _named[viewName] = view;
            }
            _views.Add(view);
        }

        public void Remove(object view)
        {
            if (!_views.Contains(view))
                throw new ArgumentException("The view is not in region " + Name + ".");
            foreach (string name in _named.Where(p => p.Value == view).Select(p => p.Key).ToList()) _named.Remove(name);
            _activeViews.Remove(view);
            _views.Remove(view);
        }

        public virtual void Activate(object view)
        {
            if (!_views.Contains(view))
                throw new ArgumentException("The view is not in region " + Name + ".");
            if (!_activeViews.Contains(view)) _activeViews.Add(view);
        }

        public virtual void Deactivate(object view) { _activeViews.Remove(view); }

        /// <summary>
        /// An empty name gives null in this stub, where Prism 4 throws ArgumentException for a null
        /// or empty name.
        /// </summary>
        public object GetView(string viewName)
        {
            object view;
            return _named.TryGetValue(viewName, out view) ? view : null;
        }
    }

    /// <summary>At most one active view: activating one deactivates the other.</summary>
    public class SingleActiveRegion : Region
    {
        public SingleActiveRegion(string name) : base(name) { }

        public override void Activate(object view)
        {
            object current = ActiveViews.FirstOrDefault();
            if (current != null && current != view) Deactivate(current);
            base.Activate(view);
        }
    }

    /// <summary>Every view added is active and stays so.</summary>
    public class AllActiveRegion : Region
    {
        public AllActiveRegion(string name) : base(name) { }

        public override void Add(object view, string viewName)
        {
            base.Add(view, viewName);
            base.Activate(view);
        }

        public override void Deactivate(object view)
        {
            throw new InvalidOperationException("Views of region " + Name + " cannot be deactivated.");
        }
    }

    internal class RegionCollection : IRegionCollection
    {
        private readonly Dictionary<string, IRegion> _regions = new Dictionary<string, IRegion>();

        public IRegion this[string regionName]
        {
            get
            {
                IRegion region;
                if (!_regions.TryGetValue(regionName, out region))
                    throw new KeyNotFoundException("The region manager does not contain the " + regionName + " region.");
                return region;
            }
        }

        internal bool Contains(string regionName) { return _regions.ContainsKey(regionName); }

        internal void Add(IRegion region) { _regions.Add(region.Name, region); }
    }
}
