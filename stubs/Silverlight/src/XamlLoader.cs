// Stands in for Silverlight's XAML parser (System.Windows.Markup): builds a page's elements onto its
// root object for Application.LoadComponent, and the content of DataTemplates.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    /// <summary>
    /// Only the message carries where the error is, as source(line,position); unlike Silverlight's
    /// XamlParseException, this stub has no LineNumber or LinePosition properties.
    /// </summary>
    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
        public XamlParseException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace System.Windows
{
    internal sealed class XamlLoader
    {
        const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly HashSet<string> Presentation = new HashSet<string> {
            "http://schemas.microsoft.com/winfx/2006/xaml/presentation",
            "http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk",
            "http://schemas.microsoft.com/client/2007" };
        static readonly HashSet<string> DesignOnly = new HashSet<string> {
            "http://schemas.openxmlformats.org/markup-compatibility/2006",
            "http://schemas.microsoft.com/expression/blend/2008" };
        static Dictionary<string, Type> presentationTypes;

        readonly Assembly local;
        string source = "";
        object root;
        Dictionary<string, object> scope = new Dictionary<string, object>();
        List<Action> deferred = new List<Action>();
        List<object> ancestors = new List<object>();

        internal XamlLoader(Assembly local) { this.local = local; }

        internal void Load(object component, Stream stream, string sourceName)
        {
            XDocument doc;
            using (var r = XmlReader.Create(stream)) doc = XDocument.Load(r, LoadOptions.SetLineInfo);
            source = sourceName;
            root = component;
            var fe = component as FrameworkElement;
            if (fe != null) fe.NameScope = scope;
            Fill(component, doc.Root);
            foreach (var a in deferred) a();
            // This stub queues Loaded on the dispatcher right after loading, whether or not the
            // element is in a visual tree; Silverlight raises Loaded only when the element joins
            // the live tree.
            if (fe != null) fe.Dispatcher.BeginInvoke(() => fe.RaiseLoaded());
        }

        /// <summary>Builds a DataTemplate's content: its own names, bindings attached to the new elements.</summary>
        internal object BuildTemplate(XElement content)
        {
            var l = new XamlLoader(local) { source = source, root = root, ancestors = new List<object>(ancestors) };
            object o = l.Create(content);
            var fe = o as FrameworkElement;
            if (fe != null) fe.NameScope = l.scope;
            foreach (var a in l.deferred) a();
            return o;
        }

        internal static Assembly LoadAssembly(string name)
        {
            Assembly a = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.GetName().Name == name);
            if (a != null) return a;
            try { return Assembly.Load(name); } catch (IOException) { return null; }
        }

        Exception Error(XObject at, string message, Exception inner = null)
        {
            var li = (IXmlLineInfo)at;
            string msg = source + "(" + li.LineNumber + "," + li.LinePosition + "): " + message;
            return inner == null ? new XamlParseException(msg) : new XamlParseException(msg, inner);
        }

        Type ResolveType(XName name, XObject at)
        {
            string ns = name.NamespaceName, n = name.LocalName;
            Type t = null;
            if (Presentation.Contains(ns))
            {
                // In this stub, every presentation xmlns maps an element name to the first
                // exported type with that simple name in any System.Windows namespace of this
                // assembly, whereas Silverlight maps each xmlns through its own declared CLR
                // namespaces.
                if (presentationTypes == null)
                    presentationTypes = typeof(XamlLoader).Assembly.GetExportedTypes().Where(x => x.Namespace.StartsWith("System.Windows")).GroupBy(x => x.Name).ToDictionary(g => g.Key, g => g.First());
                presentationTypes.TryGetValue(n, out t);
            }
            else if (ns.StartsWith("clr-namespace:"))
            {
                string[] parts = ns.Substring("clr-namespace:".Length).Split(';');
                string full = parts[0].Trim() + "." + n;
                string asmName = parts.Length > 1 ? parts[1].Trim().Substring("assembly=".Length) : null;
                Assembly a = asmName == null ? local : LoadAssembly(asmName);
                t = a == null ? null : a.GetType(full);
                if (t == null) t = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(full)).FirstOrDefault(x => x != null);
            }
            if (t == null) throw Error(at, "Unknown type '" + n + "' in xmlns '" + ns + "'.");
            return t;
        }

        object Create(XElement e)
        {
            Type t = ResolveType(e.Name, e);
            if (typeof(DataTemplate).IsAssignableFrom(t))
                return new DataTemplate { Template = e.Elements().FirstOrDefault(), Loader = new XamlLoader(local) { source = source, root = root, ancestors = new List<object>(ancestors) } };
            object o;
            try { o = Activator.CreateInstance(t); }
            catch (Exception ex) { throw Error(e, "Cannot create " + t.FullName + ": " + ex.Message, ex); }
            Fill(o, e);
            return o;
        }

        void Fill(object o, XElement e)
        {
            ancestors.Add(o);
            // This stub always skips the markup-compatibility and Blend design namespaces, even
            // when mc:Ignorable does not list them; Silverlight skips a namespace only when it is
            // declared ignorable.
            var ignorable = new HashSet<string>(DesignOnly);
            var ig = e.Attributes().FirstOrDefault(a => a.Name.LocalName == "Ignorable" && DesignOnly.Contains(a.Name.NamespaceName));
            if (ig != null) foreach (string p in ig.Value.Split(' ')) { var ns = e.GetNamespaceOfPrefix(p); if (ns != null) ignorable.Add(ns.NamespaceName); }
            foreach (XAttribute a in e.Attributes())
            {
                string ns = a.Name.NamespaceName, n = a.Name.LocalName;
                if (a.IsNamespaceDeclaration || ignorable.Contains(ns)) continue;
                if (ns == X || (ns == "" && n == "Name"))
                {
                    if (n == "Name") Register(o, a.Value);
                    if (ns == X) continue;
                }
                try { SetMember(o, n, ns == "" ? e.Name.NamespaceName : ns, a.Value, a); }
                catch (XamlParseException) { throw; }
                catch (Exception ex) { throw Error(a, "Cannot set " + n + ": " + (ex.InnerException ?? ex).Message, ex); }
            }
            foreach (XNode node in e.Nodes())
            {
                var c = node as XElement;
                if (c != null && ignorable.Contains(c.Name.NamespaceName)) continue;
                if (c != null && c.Name.LocalName.Contains('.')) SetPropertyElement(o, c);
                else if (c != null) AddContent(o, Create(c), c);
                else if (node is XText && ((XText)node).Value.Trim().Length > 0) AddContent(o, ((XText)node).Value.Trim(), node);
            }
            ancestors.RemoveAt(ancestors.Count - 1);
        }

        void Register(object o, string name)
        {
            scope[name] = o;
            var fe = o as FrameworkElement;
            if (fe != null) fe.Name = name;
        }

        static PropertyInfo FindProperty(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }

        void SetMember(object o, string name, string ns, string value, XObject at)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                Type owner = ResolveType(XName.Get(name.Substring(0, dot), ns), at);
                string prop = name.Substring(dot + 1);
                MethodInfo set = owner.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "Set" + prop && m.GetParameters().Length == 2);
                if (set != null)
                {
                    Type pt = set.GetParameters()[1].ParameterType;
                    set.Invoke(null, new[] { o, IsExtension(value) ? BindingExpression.Coerce(Extension(value, at), pt) : ConvertString(value, pt, at) });
                    return;
                }
                name = prop;
            }
            EventInfo ev = o.GetType().GetEvent(name);
            if (ev != null)
            {
                MethodInfo m = null;
                for (Type t = root.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(value, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m == null) throw Error(at, "No method " + value + " on " + root.GetType().Name + " for event " + name + ".");
                ev.AddEventHandler(o, Delegate.CreateDelegate(ev.EventHandlerType, root, m));
                return;
            }
            PropertyInfo p = FindProperty(o.GetType(), name);
            if (p == null) throw Error(at, "Unknown member '" + name + "' on " + o.GetType().Name + ".");
            if (!IsExtension(value)) { p.SetValue(o, ConvertString(value, p.PropertyType, at), null); return; }
            object v = Extension(value, at);
            var b = v as Binding;
            if (b != null && p.PropertyType != typeof(Binding))
            {
                var d = o as DependencyObject;
                if (d == null) throw Error(at, "A binding needs a DependencyObject target.");
                deferred.Add(() => BindingExpression.Attach(d, p, b));
            }
            else p.SetValue(o, BindingExpression.Coerce(v, p.PropertyType), null);
        }

        void SetPropertyElement(object o, XElement pe)
        {
            string n = pe.Name.LocalName;
            int dot = n.IndexOf('.');
            Type owner = ResolveType(XName.Get(n.Substring(0, dot), pe.Name.NamespaceName), pe);
            string name = n.Substring(dot + 1);
            var children = pe.Elements().ToList();
            MethodInfo set = owner.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "Set" + name && m.GetParameters().Length == 2);
            ancestors.Add(o);
            try
            {
                if (set != null && children.Count == 1) { set.Invoke(null, new[] { o, Create(children[0]) }); return; }
                PropertyInfo p = FindProperty(o.GetType(), name);
                if (p == null) throw Error(pe, "Unknown member '" + name + "' on " + o.GetType().Name + ".");
                object current = p.GetValue(o, null);
                if ((current is IList || current is IDictionary) && !(children.Count == 1 && p.CanWrite && p.PropertyType.IsAssignableFrom(ResolveType(children[0].Name, children[0]))))
                {
                    foreach (var c in children) AddContent(current, Create(c), c);
                }
                else if (children.Count == 1) p.SetValue(o, Create(children[0]), null);
                else p.SetValue(o, ConvertString(pe.Value.Trim(), p.PropertyType, pe), null);
            }
            finally { ancestors.RemoveAt(ancestors.Count - 1); }
        }

        void AddContent(object o, object child, XObject at)
        {
            var dict = o as IDictionary;
            if (dict != null)
            {
                var key = at is XElement ? ((XElement)at).Attribute(XName.Get("Key", X)) : null;
                if (key == null) throw Error(at, "A resource needs an x:Key.");
                dict[key.Value] = child;
                return;
            }
            var list = o as IList;
            if (list != null) { list.Add(child); return; }
            var cp = (ContentPropertyAttribute)Attribute.GetCustomAttribute(o.GetType(), typeof(ContentPropertyAttribute));
            PropertyInfo p = cp == null ? null : FindProperty(o.GetType(), cp.Name);
            if (p == null) throw Error(at, o.GetType().Name + " takes no content.");
            object current = p.GetValue(o, null);
            if (current is IList && !p.PropertyType.IsInstanceOfType(child)) ((IList)current).Add(child);
            else p.SetValue(o, child is string ? ConvertString((string)child, p.PropertyType, at) : child, null);
        }

        static bool IsExtension(string v) { return v.StartsWith("{") && !v.StartsWith("{}"); }

        object Extension(string text, XObject at)
        {
            string inner = text.Trim();
            inner = inner.Substring(1, inner.Length - 2).Trim();
            int sp = inner.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
            string name = sp < 0 ? inner : inner.Substring(0, sp);
            List<string> args = Split(sp < 0 ? "" : inner.Substring(sp + 1));
            // Any extension whose name ends in Null gives null; apart from that, this stub
            // understands only StaticResource and Binding, so extensions Silverlight supports,
            // such as TemplateBinding and RelativeSource, throw here.
            if (name.EndsWith("Null")) return null;
            if (name == "StaticResource")
            {
                object r = Resource(args.FirstOrDefault());
                if (r == null) throw Error(at, "No resource '" + args.FirstOrDefault() + "'.");
                return r;
            }
            if (name != "Binding") throw Error(at, "Unsupported markup extension {" + name + "}.");
            var b = new Binding();
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (eq < 0 || arg.IndexOf('{') >= 0 && arg.IndexOf('{') < eq) { b.Path = new PropertyPath(arg); continue; }
                string k = arg.Substring(0, eq).Trim(), v = arg.Substring(eq + 1).Trim();
                object val = IsExtension(v) ? Extension(v, at) : v.Trim('\'');
                switch (k)
                {
                    case "Path": b.Path = new PropertyPath((string)val); break;
                    case "Mode": b.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), v, true); break;
                    case "ElementName": b.ElementName = (string)val; break;
                    case "Converter": b.Converter = (IValueConverter)val; break;
                    case "ConverterParameter": b.ConverterParameter = val; break;
                    // This stub accepts these settings and then drops them, while Silverlight
                    // applies them to the binding; any other setting, such as StringFormat,
                    // Source, RelativeSource or FallbackValue, throws here.
                    case "UpdateSourceTrigger": case "ValidatesOnExceptions": case "NotifyOnValidationError": case "ValidatesOnDataErrors": break;
                    default: throw Error(at, "Unsupported binding setting " + k + ".");
                }
            }
            return b;
        }

        /// <summary>Splits markup-extension arguments at the commas outside nested braces.</summary>
        static List<string> Split(string s)
        {
            var parts = new List<string>();
            var cur = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            foreach (char ch in s)
            {
                if (ch == '\'') quoted = !quoted;
                if (!quoted && ch == '{') depth++;
                if (!quoted && ch == '}') depth--;
                if (ch == ',' && depth == 0 && !quoted) { parts.Add(cur.ToString().Trim()); cur.Clear(); }
                else cur.Append(ch);
            }
            if (cur.ToString().Trim().Length > 0) parts.Add(cur.ToString().Trim());
            return parts;
        }

        object Resource(string key)
        {
            for (int i = ancestors.Count - 1; i >= 0; i--)
            {
                var fe = ancestors[i] as FrameworkElement;
                IDictionary d = fe != null ? (IDictionary)fe.Resources : ancestors[i] as Application != null ? ((Application)ancestors[i]).Resources : ancestors[i] as IDictionary;
                if (d != null && d.Contains(key)) return d[key];
            }
            var rfe = root as FrameworkElement;
            if (rfe != null) return rfe.FindResource(key);
            var app = Application.Current;
            return app != null && app.Resources.Contains(key) ? app.Resources[key] : null;
        }

        /// <summary>
        /// This stub converts text only to strings, enums, Auto as NaN, Uri, PropertyPath,
        /// IConvertible types and types with a static Parse(string); any other type throws, where
        /// Silverlight's parser also turns text such as colour names or thickness lists into
        /// brushes and thicknesses.
        /// </summary>
        object ConvertString(string s, Type t, XObject at)
        {
            if (t == typeof(string) || t == typeof(object)) return s;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsEnum) return Enum.Parse(u, s, true);
            if (u == typeof(double) && s == "Auto") return double.NaN;
            if (u == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (u == typeof(PropertyPath)) return new PropertyPath(s);
            if (typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(s, u, CultureInfo.InvariantCulture);
            MethodInfo parse = u.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (parse != null) return parse.Invoke(null, new object[] { s });
            throw Error(at, "Cannot convert '" + s + "' to " + t.Name + ".");
        }
    }
}
