// Stands in for Silverlight's System.Windows core: DependencyObject, UIElement, FrameworkElement,
// the layout value types (plain stored values, nothing is rendered), RoutedEventArgs, MessageBox.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;

namespace System.Windows.Markup
{
    /// <summary>Names the property that a XAML element's children go to.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }
}

namespace System.Windows
{
    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) { DefaultValue = defaultValue; }
        internal object DefaultValue;
    }

    public sealed class DependencyProperty
    {
        internal string Name;
        internal PropertyMetadata Metadata;

        /// <summary>No value: a converter that gives it back leaves the binding's source unchanged.</summary>
        public static readonly object UnsetValue = new object();

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            // Only the name and metadata are kept, and propertyType and ownerType are ignored. So
            // SetValue stores a value of any type, whereas Silverlight throws ArgumentException
            // for a value that does not match the registered type.
            return new DependencyProperty { Name = name, Metadata = defaultMetadata ?? new PropertyMetadata(null) };
        }
    }

    public class DependencyObject
    {
        Dictionary<DependencyProperty, object> values;
        internal Dictionary<string, BindingExpression> Bindings;
        /// <summary>Raised with a property name when a property of this object changes (bindings listen).</summary>
        internal event Action<string> PropertyChangedInternal;

        public Dispatcher Dispatcher { get { return Dispatcher.UI; } }

        internal bool CheckAccess() { return Dispatcher.CheckAccess(); }

        public object GetValue(DependencyProperty dp)
        {
            object v;
            if (values != null && values.TryGetValue(dp, out v)) return v;
            return dp.Metadata.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            if (values == null) values = new Dictionary<DependencyProperty, object>();
            values[dp] = value;
            if (!Equals(old, value)) Changed(dp.Name);
        }

        internal bool Set<T>(ref T field, T value, string name)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            Changed(name);
            return true;
        }

        internal void Changed(string name)
        {
            BindingExpression b;
            if (Bindings != null && Bindings.TryGetValue(name, out b)) b.UpdateSource();
            var h = PropertyChangedInternal;
            if (h != null) h(name);
        }

        internal void RefreshBindings()
        {
            if (Bindings != null) foreach (var b in Bindings.Values.ToList()) b.Refresh();
        }
    }

    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum TextWrapping { NoWrap, Wrap }
    public enum GridUnitType { Auto, Pixel, Star }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left, Top, Right, Bottom;

        public static Thickness Parse(string s)
        {
            double[] p = s.Split(',', ' ').Where(x => x.Length > 0).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return p.Length == 1 ? new Thickness(p[0], p[0], p[0], p[0]) : p.Length == 2 ? new Thickness(p[0], p[1], p[0], p[1]) : new Thickness(p[0], p[1], p[2], p[3]);
        }
    }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public double Value { get; private set; }
        public GridUnitType GridUnitType { get; private set; }
        public static GridLength Auto { get { return new GridLength(1, GridUnitType.Auto); } }

        public static GridLength Parse(string s)
        {
            if (string.Equals(s, "Auto", StringComparison.OrdinalIgnoreCase)) return Auto;
            if (s.EndsWith("*")) return new GridLength(s.Length == 1 ? 1 : double.Parse(s.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
            return new GridLength(double.Parse(s, CultureInfo.InvariantCulture), GridUnitType.Pixel);
        }
    }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement : DependencyObject
    {
        /// <summary>
        /// Does nothing in this stub, unlike Silverlight, where it runs a measure and arrange pass
        /// synchronously. Nothing is ever laid out here.
        /// </summary>
        public void UpdateLayout() { }
    }

    public class FrameworkElement : UIElement
    {
        object dataContext;
        bool hasDataContext;
        internal Dictionary<string, object> NameScope;
        internal bool LoadedRaised;

        public string Name { get; set; }
        public FrameworkElement Parent { get; internal set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        public event RoutedEventHandler Loaded;

        /// <summary>Set here, or inherited from the parent element.</summary>
        public object DataContext
        {
            get { return hasDataContext ? dataContext : Parent != null ? Parent.DataContext : null; }
            set
            {
                hasDataContext = true;
                if (ReferenceEquals(dataContext, value)) return;
                dataContext = value;
                DataContextChanged();
            }
        }

        /// <summary>Re-evaluates this element's bindings and those below that inherit the DataContext.</summary>
        internal void DataContextChanged()
        {
            RefreshBindings();
            Changed("DataContext");
            foreach (var c in LogicalChildren) if (!c.hasDataContext || (c.Bindings != null && c.Bindings.ContainsKey("DataContext"))) c.DataContextChanged();
        }

        internal virtual IEnumerable<FrameworkElement> LogicalChildren { get { return Enumerable.Empty<FrameworkElement>(); } }

        /// <summary>Makes child a logical child of this element (DataContext then flows to it).</summary>
        internal void Adopt(object child)
        {
            var fe = child as FrameworkElement;
            if (fe == null) return;
            fe.Parent = this;
            fe.DataContextChanged();
        }

        internal static void Orphan(object child)
        {
            var fe = child as FrameworkElement;
            if (fe != null) fe.Parent = null;
        }

        /// <summary>Finds a named element of the XAML namescope this element belongs to.</summary>
        public object FindName(string name)
        {
            for (FrameworkElement e = this; e != null; e = e.Parent)
            {
                object o;
                if (e.NameScope != null) return e.NameScope.TryGetValue(name, out o) ? o : null;
            }
            return null;
        }

        internal void RaiseLoaded()
        {
            if (LoadedRaised) return;
            LoadedRaised = true;
            if (Loaded != null) Loaded(this, new RoutedEventArgs());
            foreach (var c in LogicalChildren.ToList()) c.RaiseLoaded();
        }

        internal object FindResource(object key)
        {
            for (FrameworkElement e = this; e != null; e = e.Parent)
                if (e.Resources != null && e.Resources.Contains(key)) return e.Resources[key];
            var app = Application.Current;
            return app != null && app.Resources.Contains(key) ? app.Resources[key] : null;
        }
    }

    public class ResourceDictionary : IDictionary
    {
        readonly Hashtable items = new Hashtable();
        public object this[object key] { get { return items[key]; } set { items[key] = value; } }
        public void Add(object key, object value) { items.Add(key, value); }
        public bool Contains(object key) { return items.ContainsKey(key); }
        public void Remove(object key) { items.Remove(key); }
        public int Count { get { return items.Count; } }
        bool IDictionary.IsFixedSize { get { return false; } }
        bool IDictionary.IsReadOnly { get { return false; } }
        ICollection IDictionary.Keys { get { return items.Keys; } }
        ICollection IDictionary.Values { get { return items.Values; } }
        void IDictionary.Clear() { items.Clear(); }
        IDictionaryEnumerator IDictionary.GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        void ICollection.CopyTo(Array array, int index) { items.CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return items; } }
    }

    /// <summary>A piece of XAML kept unbuilt; LoadContent builds a new copy of it.</summary>
    [Markup.ContentProperty("Template")]
    public class DataTemplate : DependencyObject
    {
        internal System.Xml.Linq.XElement Template;
        internal XamlLoader Loader;

        public DependencyObject LoadContent()
        {
            return Template == null ? null : (DependencyObject)Loader.BuildTemplate(Template);
        }
    }

    public enum MessageBoxResult { None = 0, OK = 1 }

    public static class MessageBox
    {
        /// <summary>Prints the message; the user is taken to press OK.</summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            // Writes the text to the console and returns OK at once, unlike Silverlight, which
            // shows a modal dialog and waits for the user to close it.
            Console.Out.WriteLine("MessageBox: " + messageBoxText);
            Console.Out.Flush();
            return MessageBoxResult.OK;
        }
    }
}
