// Stand-in for Prism 4's region adapters (ItemsControlRegionAdapter, TabControlRegionAdapter): they
// make the region of a control and keep the control showing the region's views.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Practices.Prism.Regions
{
    internal static class RegionAdapters
    {
        internal static IRegion CreateRegion(DependencyObject target, string regionName)
        {
            if (target is TabControl) return AdaptTabControl((TabControl)target, regionName);
            if (target is ItemsControl) return AdaptItemsControl((ItemsControl)target, regionName);
            throw new InvalidOperationException("No region adapter for " + target.GetType().Name + " (region " + regionName + ").");
        }

        /// <summary>Every view of the region is an item of the control, in the order added.</summary>
        private static IRegion AdaptItemsControl(ItemsControl control, string regionName)
        {
            var region = new AllActiveRegion(regionName);
            region.Views.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null) foreach (object view in e.OldItems) control.Items.Remove(view);
                if (e.NewItems != null) foreach (object view in e.NewItems) control.Items.Add(view);
            };
            return region;
        }

        /// <summary>
        /// Each view of the region is a tab (its header built from the control's ItemHeaderTemplate
        /// with the view's DataContext); the active view is the selected tab, and selecting a tab
        /// activates its view.
        /// </summary>
        private static IRegion AdaptTabControl(TabControl control, string regionName)
        {
            var region = new SingleActiveRegion(regionName);
            Func<object, TabItem> tabOf = view => control.Items.OfType<TabItem>().FirstOrDefault(t => t.Content == view);
            region.Views.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null) foreach (object view in e.OldItems) control.Items.Remove(tabOf(view));
                if (e.NewItems != null)
                    foreach (object view in e.NewItems)
                    {
                        DataTemplate template = TabControlRegionAdapter.GetItemHeaderTemplate(control);
                        var header = template == null ? null : template.LoadContent() as FrameworkElement;
                        if (header != null && view is FrameworkElement) header.DataContext = ((FrameworkElement)view).DataContext;
                        control.Items.Add(new TabItem { Content = view, Header = header });
                    }
            };
            region.ActiveViews.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add) control.SelectedItem = tabOf(e.NewItems[0]);
            };
            control.SelectionChanged += (s, e) =>
            {
                var tab = control.SelectedItem as TabItem;
                if (tab != null && region.Views.Contains(tab.Content)) region.Activate(tab.Content);
            };
            return region;
        }
    }

    /// <summary>
    /// The header template of the tabs that the TabControl of a region shows (where Prism takes an
    /// ItemContainerStyle).
    /// </summary>
    public static class TabControlRegionAdapter
    {
        public static readonly DependencyProperty ItemHeaderTemplateProperty =
            DependencyProperty.RegisterAttached("ItemHeaderTemplate", typeof(DataTemplate), typeof(TabControlRegionAdapter), null);

        public static void SetItemHeaderTemplate(DependencyObject target, DataTemplate value) { target.SetValue(ItemHeaderTemplateProperty, value); }

        public static DataTemplate GetItemHeaderTemplate(DependencyObject target) { return (DataTemplate)target.GetValue(ItemHeaderTemplateProperty); }
    }
}
