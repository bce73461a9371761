using System;
using System.IO;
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

        /// <summary>A CRM server address where no server answers.</summary>
        public const string StoppedServerUrl = "http://127.0.0.1:5599";

        /// <summary>Runs act and waits until the page has written text (message boxes print theirs).</summary>
        public static void Says(string text, Action act, int timeoutMs = 15000)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            TextWriter page = TextWriter.Synchronized(output);
            Console.SetOut(page);
            try
            {
                act();
                Func<string> written = () => { lock (page) return output.ToString(); };
                Assert.True(HostPage.WaitFor(() => written().Contains(text), timeoutMs), written());
            }
            finally { Console.SetOut(console); }
        }
    }
}
