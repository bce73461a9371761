// Stands in for the browser page that hosts a Silverlight application: it starts the application on
// the UI thread and does what a user does (click, type, pick) and sees (show), as plain text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;

namespace Silverlight.Hosting
{
    public static class HostPage
    {
        /// <summary>Sets up the page (CRM's GetGlobalContext().getServerUrl() gives serverUrl) and the UI thread.</summary>
        public static void Open(string serverUrl)
        {
            var context = new ScriptObject();
            context.Functions["getServerUrl"] = a => serverUrl;
            HtmlPage.Window.Functions["GetGlobalContext"] = a => context;
            Dispatcher d = Dispatcher.UI;
        }

        /// <summary>Loads the assembly, creates its Application on the UI thread and raises Startup.</summary>
        public static void StartApplication(string assemblyName)
        {
            Assembly asm = XamlLoader.LoadAssembly(assemblyName);
            if (asm == null) throw new ArgumentException("Application assembly not found: " + assemblyName);
            Type t = asm.GetTypes().First(x => typeof(Application).IsAssignableFrom(x) && !x.IsAbstract);
            Run(() => ((Application)Activator.CreateInstance(t)).RaiseStartup());
        }

        public static void Run(Action a) { Dispatcher.UI.Invoke(a); }

        public static T Run<T>(Func<T> f)
        {
            T result = default(T);
            Dispatcher.UI.Invoke(() => result = f());
            return result;
        }

        /// <summary>Polls condition on the UI thread until it holds (true) or timeoutMs passes (false).</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                if (Run(condition)) return true;
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits (at most timeoutMs) until the UI thread has had nothing to do for quietMs and no
        /// pool thread is busy (the service calls that views started run on pool threads).</summary>
        public static void WaitIdle(int quietMs, int timeoutMs)
        {
            Dispatcher d = Dispatcher.UI;
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (DateTime.UtcNow < end && (d.Pending > 0 || BusyPoolThreads() > 0 || (DateTime.UtcNow - d.LastWork).TotalMilliseconds < quietMs)) Thread.Sleep(50);
        }

        static int BusyPoolThreads()
        {
            int max, maxIo, free, freeIo;
            ThreadPool.GetMaxThreads(out max, out maxIo);
            ThreadPool.GetAvailableThreads(out free, out freeIo);
            return max - free;
        }

        /// <summary>What the page shows: open child windows, then the root visual's tree.</summary>
        public static string Show() { return Run(() => ViewPrinter.Page()); }

        /// <summary>Clicks the first visible, enabled button whose content is buttonText; false if none.</summary>
        public static bool Click(string buttonText)
        {
            return Run(() =>
            {
                var buttons = ViewPrinter.Visible().OfType<ButtonBase>().Where(b => b.IsEnabled).ToList();
                ButtonBase button = buttons.FirstOrDefault(b => ViewPrinter.Text(b.Content) == buttonText)
                    ?? buttons.FirstOrDefault(b => string.Equals(ViewPrinter.Text(b.Content), buttonText, StringComparison.OrdinalIgnoreCase));
                if (button == null) return false;
                button.PerformClick();
                return true;
            });
        }

        /// <summary>Types text into the named visible element: a text box's Text, a check box's state
        /// (true/false), a date picker's date, or the item of a list/combo box shown as text.</summary>
        public static bool Type(string elementName, string text)
        {
            return Run(() =>
            {
                FrameworkElement e = Named(elementName);
                if (e is TextBox) ((TextBox)e).Text = text;
                else if (e is ToggleButton) ((ToggleButton)e).IsChecked = bool.Parse(text);
                else if (e is DatePicker) ((DatePicker)e).Text = text;
                else if (e is Selector)
                {
                    var s = (Selector)e;
                    int i = s.ItemsView.Select(x => ViewPrinter.ItemText(s, x)).ToList().IndexOf(text);
                    if (i < 0) return false;
                    s.SelectedIndex = i;
                }
                else return false;
                return true;
            });
        }

        /// <summary>Selects row (from 0) of the named visible grid, list, combo box or tab control.</summary>
        public static bool Pick(string elementName, int row)
        {
            return Run(() =>
            {
                var s = Named(elementName) as Selector;
                if (s == null || row < 0 || row >= s.ItemsView.Count) return false;
                s.SelectedIndex = row;
                return true;
            });
        }

        static FrameworkElement Named(string name) { return ViewPrinter.Visible().FirstOrDefault(e => e.Name == name); }
    }

    /// <summary>Prints the element tree as indented lines, one line per thing a user sees.</summary>
    internal static class ViewPrinter
    {
        static IEnumerable<FrameworkElement> Roots()
        {
            List<ChildWindow> open;
            lock (ChildWindow.Open) open = ChildWindow.Open.ToList();
            open.Reverse();
            var app = Application.Current;
            var root = app == null ? null : app.RootVisual as FrameworkElement;
            return root == null ? open : open.Concat(new[] { root });
        }

        internal static string Page()
        {
            var sb = new StringBuilder();
            var app = Application.Current;
            if (app == null || app.RootVisual == null) sb.AppendLine("(no root visual)");
            foreach (var r in Roots()) Print(sb, r, 0);
            return sb.ToString();
        }

        internal static string Window(ChildWindow w)
        {
            var sb = new StringBuilder();
            Print(sb, w, 0);
            return sb.ToString();
        }

        /// <summary>The elements a user can see, in the order Show prints them.</summary>
        internal static IEnumerable<FrameworkElement> Visible()
        {
            return Roots().SelectMany(Walk).ToList();
        }

        static IEnumerable<FrameworkElement> Walk(FrameworkElement e)
        {
            if (e == null) yield break;
            yield return e;
            foreach (var c in Children(e)) foreach (var d in Walk(c)) yield return d;
        }

        /// <summary>The children shown: only the selected tab's content, no grid rows.</summary>
        static IEnumerable<FrameworkElement> Children(FrameworkElement e)
        {
            if (e is TabControl)
            {
                var tab = ((TabControl)e).SelectedItem as FrameworkElement;
                return tab == null ? Enumerable.Empty<FrameworkElement>() : new[] { tab };
            }
            if (e is DataGrid) return Enumerable.Empty<FrameworkElement>();
            if (e is Selector && !(((Selector)e).ItemsView.FirstOrDefault() is FrameworkElement)) return Enumerable.Empty<FrameworkElement>();
            return e.LogicalChildren;
        }

        static void Line(StringBuilder sb, int depth, string kind, FrameworkElement e, string value)
        {
            sb.Append(' ', depth * 2).Append(kind);
            if (!string.IsNullOrEmpty(e.Name)) sb.Append(' ').Append(e.Name);
            if (value == null) { sb.AppendLine(); return; }
            string[] lines = value.Replace("\r\n", "\n").Split('\n');
            sb.Append(':');
            if (lines.Length == 1) { if (value.Length > 0) sb.Append(' ').Append(value); sb.AppendLine(); return; }
            sb.AppendLine();
            foreach (var l in lines) sb.Append(' ', depth * 2 + 2).Append("| ").AppendLine(l);
        }

        static void Print(StringBuilder sb, FrameworkElement e, int depth)
        {
            if (e == null) return;
            int inner = depth;
            if (e is ChildWindow) { Line(sb, depth, "ChildWindow", e, Text(((ChildWindow)e).Title)); inner++; if (((ChildWindow)e).Content is string) Line(sb, inner, "Text", e, (string)((ChildWindow)e).Content); }
            else if (e is UserControl) { Line(sb, depth, e.GetType().Name, e, null); inner++; }
            else if (e is TextBox) Line(sb, depth, "TextBox", e, ((TextBox)e).Text);
            else if (e is TextBlock) Line(sb, depth, "TextBlock", e, ((TextBlock)e).Text);
            else if (e is ToggleButton) Line(sb, depth, e.GetType().Name, e, (((ToggleButton)e).IsChecked == true ? "[x] " : "[ ] ") + Text(((ToggleButton)e).Content) + (((ToggleButton)e).IsEnabled ? "" : " (disabled)"));
            else if (e is ButtonBase) { Line(sb, depth, "Button", e, Text(((ButtonBase)e).Content) + (((ButtonBase)e).IsEnabled ? "" : " (disabled)")); return; }
            else if (e is DatePicker) Line(sb, depth, "DatePicker", e, ((DatePicker)e).Text);
            else if (e is ProgressBar) Line(sb, depth, "ProgressBar", e, ((ProgressBar)e).Value.ToString());
            else if (e is DataGrid) { PrintGrid(sb, (DataGrid)e, depth); return; }
            else if (e is TabControl)
            {
                var tc = (TabControl)e;
                Line(sb, depth, "TabControl", e, string.Join(" | ", tc.ItemsView.Select(t => t is TabItem || !(t is FrameworkElement) ? ItemText(tc, t) : t.GetType().Name).Select((h, i) => i == tc.SelectedIndex ? "[" + h + "]" : h)));
                inner++;
            }
            else if (e is Selector && !(((Selector)e).ItemsView.FirstOrDefault() is FrameworkElement))
            {
                var s = (Selector)e;
                var items = s.ItemsView;
                Line(sb, depth, e.GetType().Name, e, s is ComboBox ? ItemText(s, s.SelectedItem) : items.Count + " items");
                for (int i = 0; i < items.Count; i++) sb.Append(' ', depth * 2 + 2).Append('[').Append(i).Append(']').Append(items[i] == s.SelectedItem ? "* " : " ").AppendLine(ItemText(s, items[i]));
                return;
            }
            else if (e is ItemsControl && ((ItemsControl)e).ItemsView.Any(i => !(i is FrameworkElement)))
            {
                var ic = (ItemsControl)e;
                foreach (var i in ic.ItemsView) if (i is FrameworkElement) Print(sb, (FrameworkElement)i, depth); else sb.Append(' ', depth * 2).Append("- ").AppendLine(ItemText(ic, i));
                return;
            }
            else if (e is ContentControl && !(e is TabItem) && ((ContentControl)e).Content != null && !(((ContentControl)e).Content is FrameworkElement))
                Line(sb, depth, "Text", e, Text(((ContentControl)e).Content));
            foreach (var c in Children(e)) Print(sb, c, inner);
        }

        static void PrintGrid(StringBuilder sb, DataGrid g, int depth)
        {
            var items = g.ItemsView;
            var cols = g.Columns.ToList();
            Line(sb, depth, "DataGrid", g, items.Count + " rows");
            sb.Append(' ', depth * 2 + 2).Append("columns: ").AppendLine(string.Join(" | ", cols.Select(c => Text(c.Header))));
            for (int i = 0; i < items.Count; i++)
                sb.Append(' ', depth * 2 + 2).Append('[').Append(i).Append(']').Append(items[i] == g.SelectedItem ? "* " : " ")
                  .AppendLine(string.Join(" | ", cols.Select(c => CellText(c, items[i]))));
        }

        internal static string CellText(DataGridColumn c, object item)
        {
            var bound = c as DataGridBoundColumn;
            if (bound is DataGridTextColumn) return Text(bound.CellValue(item));
            FrameworkElement cell = c.GetCellContent(item);
            string text = Text(cell);
            Detach(cell);
            return text;
        }

        /// <summary>An item as a list shows it: DisplayMemberPath, ItemTemplate, or its text.</summary>
        internal static string ItemText(ItemsControl ic, object item)
        {
            if (item == null) return "";
            if (item is TabItem) return Text(((TabItem)item).Header);
            if (item is FrameworkElement) return Text(item);
            if (!string.IsNullOrEmpty(ic.DisplayMemberPath)) return Text(PropertyPath.Get(item, ic.DisplayMemberPath));
            if (ic.ItemTemplate != null)
            {
                var fe = ic.ItemTemplate.LoadContent() as FrameworkElement;
                if (fe != null) fe.DataContext = item;
                string t = Text(fe);
                Detach(fe);
                return t;
            }
            return item.ToString();
        }

        /// <summary>The text an object shows: strings as they are, elements by the texts they hold.</summary>
        internal static string Text(object o)
        {
            if (o == null) return "";
            var e = o as FrameworkElement;
            if (e == null) return o.ToString();
            if (e is TextBlock) return ((TextBlock)e).Text;
            if (e is TextBox) return ((TextBox)e).Text;
            if (e is ToggleButton) return (((ToggleButton)e).IsChecked == true ? "[x] " : "[ ] ") + Text(((ToggleButton)e).Content);
            if (e is ContentControl && !(((ContentControl)e).Content is FrameworkElement)) return Text(((ContentControl)e).Content);
            if (e is Selector && !(e is TabControl)) return ItemText((Selector)e, ((Selector)e).SelectedItem);
            return string.Join(" ", e.LogicalChildren.Select(Text).Where(t => t.Length > 0));
        }

        static void Detach(FrameworkElement e)
        {
            if (e == null) return;
            if (e.Bindings != null) foreach (var b in e.Bindings.Values) b.Detach();
            foreach (var c in e.LogicalChildren) Detach(c);
        }
    }
}
