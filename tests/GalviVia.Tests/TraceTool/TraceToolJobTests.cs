/*
 * Drives the trace tool through the shell on the host page against the same CRM server used by the
 * plug-in tests. Before each test it clears stored traces, turns deployment tracing off and starts
 * the shell again. Each test clicks buttons, picks list indexes and types into fields, then waits
 * for text on the page or for text the page writes when it shows a message box. The error tests
 * point the client at an address where no server answers, either in the registry or when the shell
 * starts.
 */
using System;
using System.IO;
using CrmServer;
using Microsoft.Win32;
using Silverlight.Hosting;
using Xunit;
using static GalviVia.Tests.ShellPage;
using TraceSettings = Microsoft.Xrm.Sdk.Deployment.TraceSettings;

namespace GalviVia.Tests.TraceTool
{
    /// <summary>
    /// The Host collection keeps these tests from running alongside the plug-in tests, which use
    /// the same server address and trace folder.
    /// </summary>
    [Collection("Host")]
    public class TraceToolJobTests : IClassFixture<TraceServer>
    {
        public TraceToolJobTests(TraceServer server)
        {
            TraceServer.Clear();
            // Tracing starts off with "*:Off", so the status tests read a known Disabled state.
            Server.Store.TraceSettings = new TraceSettings { Enabled = false, Categories = "*:Off" };
            ShellPage.Start(TraceServer.Url);
        }

        static void OpenTraces(int level, int fileType)
        {
            // Click returns false when no such button is found, so each click is asserted.
            Assert.True(HostPage.Click("View Traces"));
            Shows("TracesBodyView");
            HostPage.Pick("uxLevel", level);
            HostPage.Pick("uxFileType", fileType);
            HostPage.Type("uxFrom", "2026-03-02");
            // The one-day window covers the sample's entries.
            HostPage.Type("uxTo", "2026-03-03");
        }

        [Fact]
        public void StatusShowsTheDeploymentSettings()
        {
            // The settings are set before Trace Status is clicked so that the view reads them.
            Server.Store.TraceSettings = new TraceSettings { Enabled = true, Categories = "Platform.Sdk:Verbose" };
            Assert.True(HostPage.Click("Trace Status"));
            string shown = Shows("uxTraceStatus: Enabled");
            Assert.Contains("uxLevel: Verbose", shown);
            // The Platform.Sdk category appears in the list as Platform_Sdk.
            Assert.Contains("uxCategory: Platform_Sdk", shown);
        }

        [Fact]
        public void ToggleTurnsTracingOnThenOff()
        {
            Assert.True(HostPage.Click("Trace Status"));
            Shows("uxTraceStatus: Disabled");
            HostPage.Pick("uxLevel", 0);
            // Level index 0 with category index 15 is sent as "Platform.Sdk:Error", as checked
            // below.
            HostPage.Pick("uxCategory", 15);
            Assert.True(HostPage.Click("Toggle Tracing"));
            Shows("uxTraceStatus: Enabled");
            Assert.Equal("Platform.Sdk:Error", Server.Store.TraceSettings.Categories);
            // A second toggle turns the same deployment setting off.
            Assert.True(HostPage.Click("Toggle Tracing"));
            Shows("uxTraceStatus: Disabled");
            Assert.False(Server.Store.TraceSettings.Enabled);
        }

        [Fact]
        public void ToggleReportsAnUnreachableDeploymentService()
        {
            Assert.True(HostPage.Click("Trace Status"));
            Shows("uxTraceStatus: Disabled");
            HostPage.Pick("uxLevel", 0);
            HostPage.Pick("uxCategory", 15);
            // Writing under HKEY_LOCAL_MACHINE needs rights to change that hive.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\MSCRM"))
            {
                // The client reads the server address from ServerUrl, so pointing it at the
                // stopped address makes the toggle fail; the finally block restores it even when
                // the assertion fails.
                key.SetValue("ServerUrl", StoppedServerUrl);
                try { Says("An error occurred while changing the trace settings.", () => Assert.True(HostPage.Click("Toggle Tracing"))); }
                finally { key.SetValue("ServerUrl", TraceServer.Url); }
            }
            // After the address is restored, a further toggle still succeeds.
            Assert.True(HostPage.Click("Toggle Tracing"));
            Shows("uxTraceStatus: Enabled");
        }

        [Fact]
        public void ToggleWithoutLevelSendsNothing()
        {
            Server.Store.TraceSettings = new TraceSettings { Enabled = false, Categories = string.Empty };
            Assert.True(HostPage.Click("Trace Status"));
            Shows("uxTraceStatus: Disabled");
            // Only a category is picked; with no level, nothing is sent.
            HostPage.Pick("uxCategory", 15);
            Assert.True(HostPage.Click("Toggle Tracing"));
            // After waiting for the page to go idle, the empty categories show that the server was
            // not changed.
            HostPage.WaitIdle(500, 3000);
            Assert.Equal(string.Empty, Server.Store.TraceSettings.Categories);
        }

        [Fact]
        public void LoadWithForceTracingStoresAndListsTheServerTraces()
        {
            OpenTraces(0, 1);
            HostPage.Type("uxForceTracing", "true");
            Assert.True(HostPage.Click("Load Traces"));
            // The count in the title gives 1: only the Error entry of the web trace matches.
            string shown = Shows("Traces Viewer (1)");
            Assert.Contains("Error | Platform.Sdk", shown);
            Assert.Equal(TraceServer.WebFile, Assert.Single(Server.Store.Records("galvivia_tracefile"))["galvivia_name"]);
        }

        [Fact]
        public void TracesReportAStoppedServer()
        {
            // Starting the shell again against the stopped address makes the trace query fail when
            // the viewer opens.
            ShellPage.Start(StoppedServerUrl);
            Says("An error occurred while retrieving the traces.", () => Assert.True(HostPage.Click("View Traces")));
        }

        [Fact]
        public void LoadListsTheStoredTracesThatMatch()
        {
            // A load with no filters stores both copies before the viewer is opened.
            TraceServer.Act(3);
            OpenTraces(0, 3);
            // File type index 3 lists the async file among the stored traces.
            Shows(TraceServer.AsyncFile);
            Assert.True(HostPage.Click("Load Traces"));
            Shows("Traces Viewer (1)");
        }

        static void Browse(string path)
        {
            TextReader input = Console.In;
            // The path is supplied as one line of Console.In while Browse is clicked, and the
            // previous reader is restored afterwards.
            Console.SetIn(new StringReader(path + Environment.NewLine));
            try { Assert.True(HostPage.Click("Browse")); }
            finally { Console.SetIn(input); }
        }

        [Fact]
        public void BrowseShowsTheLocalFileEntriesOfTheLevel()
        {
            OpenTraces(1, 0);
            Browse(TraceParserTests.SamplePath);
            string shown = Shows("Traces Viewer (1)");
            // Level index 1 keeps only the Info entry of the local sample.
            Assert.Contains("Info | Platform.Async", shown);
        }

        [Fact]
        public void BrowseShowsTheLocalFileEntriesOfTheCategory()
        {
            OpenTraces(0, 0);
            HostPage.Pick("uxCategory", 15);
            Browse(TraceParserTests.SamplePath);
            Assert.Contains("Error | Platform.Sdk", Shows("Traces Viewer (1)"));

            // An entry without a category is passed over.
            string path = Path.GetTempFileName();
            // The first entry has no Category field and the second is Application, so with
            // category index 1 only the second is listed, giving a count of 1.
            File.WriteAllText(path, "[2026-03-02 10:15:00.100] Process: w3wp |Level: Error | Start\r\n[2026-03-02 10:15:00.200] Process: w3wp |Category: Application |Level: Error | Stop\r\n");
            HostPage.Pick("uxCategory", 1);
            Browse(path);
            File.Delete(path);
            Assert.Contains("Error | Application", Shows("Traces Viewer (1)"));
        }

        [Fact]
        public void BrowseReportsAFileThatCannotBeRead()
        {
            OpenTraces(1, 0);
            // A fresh GUID file name in the temporary folder names a file that does not exist.
            Says("An error occurred while loading the trace file.", () => Browse(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log")));
        }
    }
}
