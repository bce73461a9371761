using Silverlight.Hosting;
using Xunit;

namespace GalviVia.Tests
{
    /// <summary>The shell on the host page, started as the program starts it, and what it shows.</summary>
    static class ShellPage
    {
        public static void Start(string serverUrl)
        {
            HostPage.Open(serverUrl);
            HostPage.StartApplication("GalviVia.UI.Shell");
        }

        /// <summary>Waits until the page shows text, and returns what it shows.</summary>
        public static string Shows(string text, int timeoutMs = 15000)
        {
            string shown = null;
            HostPage.WaitFor(() => (shown = HostPage.Show()).Contains(text), timeoutMs);
            Assert.Contains(text, shown);
            return shown;
        }
    }
}
