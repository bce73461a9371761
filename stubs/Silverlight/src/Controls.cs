// Stands in for Silverlight's System.Windows.Controls (and .Primitives): the controls the project's
// XAML and code use, holding their values; nothing is drawn, the host prints them.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace System.Windows.Controls
{
    public enum Orientation { Vertical, Horizontal }

    /// <summary>A collection whose element items become logical children of its owner.</summary>
    public class PresentationFrameworkCollection<T> : Collection<T>
    {
        readonly FrameworkElement owner;
        internal Action Changed;
        internal PresentationFrameworkCollection(FrameworkElement owner) { this.owner = owner; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); owner.Adopt(item); if (Changed != null) Changed(); }
        protected override void SetItem(int index, T item) { FrameworkElement.Orphan(this[index]); base.SetItem(index, item); owner.Adopt(item); if (Changed != null) Changed(); }
        protected override void RemoveItem(int index) { FrameworkElement.Orphan(this[index]); base.RemoveItem(index); if (Changed != null) Changed(); }
        protected override void ClearItems() { foreach (var i in this) FrameworkElement.Orphan(i); base.ClearItems(); if (Changed != null) Changed(); }
    }

    public sealed class UIElementCollection : PresentationFrameworkCollection<UIElement> { internal UIElementCollection(FrameworkElement o) : base(o) { } }
    public sealed class ItemCollection : PresentationFrameworkCollection<object> { internal ItemCollection(FrameworkElement o) : base(o) { } }

    public class Control : FrameworkElement
    {
        bool isEnabled = true;
        /// <summary>
        /// A disabled parent does not disable this control in this stub, whereas Silverlight's
        /// IsEnabled also turns false under a disabled parent control.
        /// </summary>
        public virtual bool IsEnabled { get { return isEnabled; } set { Set(ref isEnabled, value, "IsEnabled"); } }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        object content;
        public object Content
        {
            get { return content; }
            set { if (ReferenceEquals(content, value)) return; Orphan(content); content = value; Adopt(value); Changed("Content"); }
        }
        internal override IEnumerable<FrameworkElement> LogicalChildren { get { return Enumerable.Repeat(content as FrameworkElement, content is FrameworkElement ? 1 : 0); } }
    }

    [ContentProperty("Content")]
    public class UserControl : Control
    {
        UIElement content;
        public UIElement Content
        {
            get { return content; }
            set { if (ReferenceEquals(content, value)) return; Orphan(content); content = value; Adopt(value); Changed("Content"); }
        }
        internal override IEnumerable<FrameworkElement> LogicalChildren { get { return Enumerable.Repeat(content as FrameworkElement, content is FrameworkElement ? 1 : 0); } }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; private set; }
        internal override IEnumerable<FrameworkElement> LogicalChildren { get { return Children.OfType<FrameworkElement>(); } }
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
    }

    public class Grid : Panel
    {
        static readonly DependencyProperty RowProperty = DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));

        public Collection<RowDefinition> RowDefinitions { get; } = new Collection<RowDefinition>();
        public static void SetRow(FrameworkElement element, int value) { element.SetValue(RowProperty, value); }
    }

    [ContentProperty("Text")]
    public class TextBlock : FrameworkElement
    {
        string text = "";
        public string Text { get { return text; } set { Set(ref text, value ?? "", "Text"); } }
        public TextWrapping TextWrapping { get; set; }
    }

    public class TextBox : Control
    {
        string text = "";
        public string Text { get { return text; } set { Set(ref text, value ?? "", "Text"); } }
        public bool IsReadOnly { get; set; }
        public bool AcceptsReturn { get; set; }
        public TextWrapping TextWrapping { get; set; }
    }

    public class Button : ButtonBase { }

    public class CheckBox : ToggleButton { }

    public class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }

        internal override void OnClick()
        {
            if (IsChecked != true) IsChecked = true;
        }

        internal override void OnChecked()
        {
            // Unchecks the other buttons of the group (same GroupName, or same parent without one).
            FrameworkElement top = this;
            while (top.Parent != null) top = top.Parent;
            foreach (var r in Descendants(top).OfType<RadioButton>())
                if (r != this && (GroupName != null ? r.GroupName == GroupName : r.GroupName == null && r.Parent == Parent)) r.IsChecked = false;
        }

        static IEnumerable<FrameworkElement> Descendants(FrameworkElement e)
        {
            yield return e;
            foreach (var c in e.LogicalChildren) foreach (var d in Descendants(c)) yield return d;
        }
    }

    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        IEnumerable itemsSource;

        public ItemsControl()
        {
            Items = new ItemCollection(this);
            Items.Changed = () => OnItemsChanged();
        }

        /// <summary>
        /// Items can still change here while ItemsSource is set, and are then not listed;
        /// Silverlight throws InvalidOperationException on such a change.
        /// </summary>
        public ItemCollection Items { get; private set; }
        public DataTemplate ItemTemplate { get; set; }
        public string DisplayMemberPath { get; set; }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                if (ReferenceEquals(itemsSource, value)) return;
                var old = itemsSource as INotifyCollectionChanged;
                if (old != null) old.CollectionChanged -= SourceChanged;
                itemsSource = value;
                var nc = value as INotifyCollectionChanged;
                if (nc != null) nc.CollectionChanged += SourceChanged;
                AdoptItems();
                Changed("ItemsSource");
                OnItemsChanged();
            }
        }

        /// <summary>What the control lists: ItemsSource when set, else Items.</summary>
        internal IList<object> ItemsView { get { return itemsSource != null ? itemsSource.Cast<object>().ToList() : Items.ToList(); } }

        void SourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!CheckAccess()) { Dispatcher.BeginInvoke(() => SourceChanged(sender, e)); return; }
            AdoptItems();
            OnItemsChanged();
        }

        void AdoptItems()
        {
            if (itemsSource != null) foreach (var fe in itemsSource.OfType<FrameworkElement>().Where(f => f.Parent != this)) Adopt(fe);
        }

        internal virtual void OnItemsChanged() { }

        internal override IEnumerable<FrameworkElement> LogicalChildren { get { return ItemsView.OfType<FrameworkElement>(); } }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList AddedItems { get; private set; }
        public IList RemovedItems { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ListBox : Selector { }

    public class ComboBox : Selector { }

    public class TabItem : ContentControl
    {
        public object Header { get; set; }

        public bool IsSelected
        {
            get { var tc = Parent as TabControl; return tc != null && tc.SelectedItem == this; }
            set { var tc = Parent as TabControl; if (tc != null && value) tc.SelectedItem = this; }
        }
    }

    public class TabControl : Selector
    {
        internal override void OnItemsChanged()
        {
            base.OnItemsChanged();
            if (SelectedItem == null && ItemsView.Count > 0) SelectedItem = ItemsView[0];
        }
    }

    public class DatePicker : Control
    {
        DateTime? selectedDate;
        public DateTime? SelectedDate { get { return selectedDate; } set { if (Set(ref selectedDate, value, "SelectedDate")) Changed("Text"); } }
        public string Text { get { return selectedDate.HasValue ? selectedDate.Value.ToShortDateString() : ""; } set { DateTime d; SelectedDate = DateTime.TryParse(value, out d) ? d : (DateTime?)null; } }
    }

    public class ProgressBar : Control
    {
        double value;
        /// <summary>
        /// The value is stored without being kept between Minimum and Maximum, which Silverlight's
        /// RangeBase does.
        /// </summary>
        public double Value { get { return this.value; } set { Set(ref this.value, value, "Value"); } }
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        ICommand command;
        object commandParameter;
        bool canExecute = true;

        public event RoutedEventHandler Click;

        public ICommand Command
        {
            get { return command; }
            set
            {
                if (command != null) command.CanExecuteChanged -= CanExecuteChanged;
                command = value;
                if (command != null) command.CanExecuteChanged += CanExecuteChanged;
                Changed("Command");
                CanExecuteChanged(null, null);
            }
        }

        public object CommandParameter { get { return commandParameter; } set { if (Set(ref commandParameter, value, "CommandParameter")) CanExecuteChanged(null, null); } }

        /// <summary>False also while the bound command can't execute (as last asked: when the command or
        /// its parameter was set, or the command raised CanExecuteChanged).</summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled && canExecute; }
            set { base.IsEnabled = value; }
        }

        void CanExecuteChanged(object sender, EventArgs e)
        {
            if (!CheckAccess()) { Dispatcher.BeginInvoke(() => CanExecuteChanged(sender, e)); return; }
            canExecute = command == null || command.CanExecute(commandParameter);
            Changed("IsEnabled");
        }

        /// <summary>What a user's click does: the Click handlers, then the command if it can execute.</summary>
        internal void PerformClick()
        {
            if (!IsEnabled) return;
            OnClick();
            if (Click != null) Click(this, new RoutedEventArgs());
            if (command != null && command.CanExecute(commandParameter)) command.Execute(commandParameter);
        }

        internal virtual void OnClick() { }
    }

    public class ToggleButton : ButtonBase
    {
        bool? isChecked = false;

        public bool? IsChecked
        {
            get { return isChecked; }
            set { if (Set(ref isChecked, value, "IsChecked") && value == true) OnChecked(); }
        }

        /// <summary>
        /// From null this checks the button, where Silverlight's ToggleButton goes from null to
        /// false.
        /// </summary>
        internal override void OnClick() { IsChecked = IsChecked != true; }
        internal virtual void OnChecked() { }
    }

    public class Selector : ItemsControl
    {
        object selectedItem, selectedValue;
        bool selecting;

        public event SelectionChangedEventHandler SelectionChanged;
        public string SelectedValuePath { get; set; }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value)) return;
                object old = selectedItem;
                selectedItem = value;
                selecting = true;
                try
                {
                    if (value != null || ItemsView.Count > 0) Set(ref selectedValue, ValueOf(value), "SelectedValue");
                }
                finally { selecting = false; }
                Changed("SelectedItem");
                Changed("SelectedIndex");
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs(old == null ? new object[0] : new[] { old }, value == null ? new object[0] : new[] { value }));
            }
        }

        public int SelectedIndex
        {
            get { return selectedItem == null ? -1 : ItemsView.IndexOf(selectedItem); }
            // An index outside the list clears the selection in this stub; Silverlight throws
            // ArgumentException for one.
            set { var items = ItemsView; SelectedItem = value >= 0 && value < items.Count ? items[value] : null; }
        }

        public object SelectedValue
        {
            get { return selectedValue; }
            set
            {
                if (!Set(ref selectedValue, value, "SelectedValue") || selecting) return;
                SelectedItem = ItemsView.FirstOrDefault(i => Equals(ValueOf(i), value));
            }
        }

        internal object ValueOf(object item)
        {
            return string.IsNullOrEmpty(SelectedValuePath) || item == null ? item : PropertyPath.Get(item, SelectedValuePath);
        }

        internal override void OnItemsChanged()
        {
            var items = ItemsView;
            if (selectedItem != null && !items.Contains(selectedItem))
                SelectedItem = string.IsNullOrEmpty(SelectedValuePath) ? null : items.FirstOrDefault(i => Equals(ValueOf(i), selectedValue));
            else if (selectedItem == null && selectedValue != null)
            {
                object match = items.FirstOrDefault(i => Equals(ValueOf(i), selectedValue));
                if (match != null) SelectedItem = match;
            }
        }
    }
}
