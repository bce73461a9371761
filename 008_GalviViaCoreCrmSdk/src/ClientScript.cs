using System;
using System.Windows.Browser;

namespace GalviVia.Core
{
    /// <summary>
    /// Reads the CRM context of the page that hosts the application, as a web resource does
    /// through the page's GetGlobalContext().
    /// </summary>
    public static class ClientScript
    {
        /// <summary>
        /// The organization's server address, e.g. "http://server/org".
        /// </summary>
        public static string GetServerUrl()
        {
            ScriptObject context = (ScriptObject)HtmlPage.Window.Invoke("GetGlobalContext");
            return (string)context.Invoke("getServerUrl");
        }

        /// <summary>
        /// CRM Online organizations are served from a dynamics.com host.
        /// </summary>
        public static bool IsCRMOnline()
        {
            return new Uri(GetServerUrl()).Host.EndsWith(".dynamics.com", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsOnPremise()
        {
            return !IsCRMOnline();
        }
    }
}
