// Stands in for Silverlight's System.Windows.Data: {Binding} (Path, Mode, ElementName, Converter)
// kept up to date through INotifyPropertyChanged and the DataContext of the element tree.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace System.Windows.Data
{
    public enum BindingMode { OneWay = 1, TwoWay = 3 }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public sealed class PropertyPath
    {
        public PropertyPath(string path) { Path = path ?? ""; }
        public string Path { get; private set; }

        /// <summary>Follows a dotted path of public properties; null when a step is null or missing.</summary>
        internal static object Get(object o, string path)
        {
            foreach (string seg in Segments(path))
            {
                if (o == null) return null;
                PropertyInfo p = o.GetType().GetProperty(seg);
                o = p == null ? null : p.GetValue(o, null);
            }
            return o;
        }

        internal static string[] Segments(string path)
        {
            return string.IsNullOrEmpty(path) || path == "." ? new string[0] : path.Split('.');
        }
    }

    public class Binding
    {
        public Binding() { Mode = BindingMode.OneWay; }
        public Binding(string path) : this() { Path = new PropertyPath(path); }
        public PropertyPath Path { get; set; }
        public BindingMode Mode { get; set; }
        public string ElementName { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
    }

    /// <summary>One binding of one element property to its source.</summary>
    internal sealed class BindingExpression
    {
        readonly DependencyObject target;
        readonly PropertyInfo property;
        readonly Binding binding;
        readonly List<Action> unsubscribe = new List<Action>();
        object leaf;
        PropertyInfo leafProperty;
        bool updating;

        BindingExpression(DependencyObject target, PropertyInfo property, Binding binding)
        {
            this.target = target; this.property = property; this.binding = binding;
        }

        internal static void Attach(DependencyObject target, PropertyInfo property, Binding binding)
        {
            if (target.Bindings == null) target.Bindings = new Dictionary<string, BindingExpression>();
            var b = new BindingExpression(target, property, binding);
            target.Bindings[property.Name] = b;
            b.Refresh();
        }

        object Source()
        {
            var fe = target as FrameworkElement;
            if (fe == null) return null;
            if (binding.ElementName != null) return fe.FindName(binding.ElementName);
            if (property.Name == "DataContext") return fe.Parent == null ? null : fe.Parent.DataContext;
            return fe.DataContext;
        }

        internal void Detach()
        {
            foreach (var u in unsubscribe) u();
            unsubscribe.Clear();
        }

        internal void Refresh()
        {
            foreach (var u in unsubscribe) u();
            unsubscribe.Clear();
            object v = Source();
            leaf = null; leafProperty = null;
            string[] segs = PropertyPath.Segments(binding.Path == null ? null : binding.Path.Path);
            for (int i = 0; i < segs.Length && v != null; i++)
            {
                Subscribe(v, segs[i]);
                PropertyInfo p = v.GetType().GetProperty(segs[i]);
                if (i == segs.Length - 1) { leaf = v; leafProperty = p; }
                v = p == null ? null : p.GetValue(v, null);
            }
            try
            {
                // The converter gets CultureInfo.CurrentCulture, unlike Silverlight, which without
                // a ConverterCulture passes the culture of the element's Language (en-US by
                // default).
                if (binding.Converter != null) v = binding.Converter.Convert(v, property.PropertyType, binding.ConverterParameter, CultureInfo.CurrentCulture);
                updating = true;
                property.SetValue(target, Coerce(v, property.PropertyType), null);
            }
            catch (Exception ex) { Report(ex); }
            finally { updating = false; }
        }

        void Subscribe(object o, string name)
        {
            var npc = o as INotifyPropertyChanged;
            if (npc != null)
            {
                PropertyChangedEventHandler h = (s, e) => { if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) SourceChanged(); };
                npc.PropertyChanged += h;
                unsubscribe.Add(() => npc.PropertyChanged -= h);
            }
            var d = o as DependencyObject;
            if (d != null)
            {
                Action<string> h = n => { if (n == name) SourceChanged(); };
                d.PropertyChangedInternal += h;
                unsubscribe.Add(() => d.PropertyChangedInternal -= h);
            }
        }

        void SourceChanged()
        {
            if (target.CheckAccess()) Refresh();
            else target.Dispatcher.BeginInvoke(Refresh);
        }

        /// <summary>TwoWay: the element's new value goes back to the source property.</summary>
        internal void UpdateSource()
        {
            // Runs as soon as the element property changes, unlike Silverlight, where TextBox.Text
            // is written back to its source only when the box loses focus.
            if (updating || binding.Mode != BindingMode.TwoWay || leafProperty == null || !leafProperty.CanWrite) return;
            try
            {
                object v = property.GetValue(target, null);
                if (binding.Converter != null) v = binding.Converter.ConvertBack(v, leafProperty.PropertyType, binding.ConverterParameter, CultureInfo.CurrentCulture);
                if (v == DependencyProperty.UnsetValue) return;
                leafProperty.SetValue(leaf, Coerce(v, leafProperty.PropertyType), null);
            }
            catch (Exception ex) { Report(ex); }
        }

        void Report(Exception ex)
        {
            if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            // Binding errors are printed to the console's error stream, unlike Silverlight, which
            // sends them only to debugger output.
            Console.Error.WriteLine("Binding error (" + property.Name + " <- " + (binding.Path == null ? "" : binding.Path.Path) + "): " + ex.Message);
        }

        internal static object Coerce(object v, Type t)
        {
            if (v == null) return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (t == typeof(string)) return v.ToString();
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsEnum) return v is string ? Enum.Parse(u, (string)v, true) : Enum.ToObject(u, v);
            if (v is string && ((string)v).Length == 0 && t != u) return null;
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return System.Convert.ChangeType(v, u, CultureInfo.CurrentCulture);
            return v;
        }
    }
}
