// Stands in for Silverlight's System.Windows.Browser: the hosting HTML page's window and the script
// objects it offers (HostPage.Open puts CRM's GetGlobalContext there).
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Browser
{
    public class ScriptObject
    {
        internal ScriptObject() { }
        internal readonly Dictionary<string, Func<object[], object>> Functions = new Dictionary<string, Func<object[], object>>();

        public virtual object Invoke(string name, params object[] args)
        {
            Func<object[], object> f;
            if (!Functions.TryGetValue(name, out f)) throw new InvalidOperationException("Failed to invoke: " + name + ".");
            return f(args ?? new object[0]);
        }
    }

    public sealed class HtmlWindow : ScriptObject
    {
        public void Navigate(Uri navigateToUri, string target)
        {
            Console.Out.WriteLine("Navigate: " + navigateToUri.OriginalString);
            Console.Out.Flush();
        }
    }

    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }
}
