/*
 * Checks the trace-action plug-in against a CRM server whose trace folder holds two copies of the
 * sample log, one named as a web server trace and one as an async service trace. TraceServer
 * starts that server once per test class and refills the folder, and each test creates a trace
 * action through Act. The plug-in runs on that Create and either writes to the deployment trace
 * settings or parses the copied logs into tracefile and traceentry records, which the tests then
 * count and inspect.
 */
using System;
using System.IO;
using System.Linq;
using CrmServer;
using Microsoft.Xrm.Sdk;
using TraceSettings = Microsoft.Xrm.Sdk.Deployment.TraceSettings;
using Xunit;

namespace GalviVia.Tests.TraceTool
{
    /// <summary>The stand-in CRM server whose trace folder holds the sample log as a web server
    /// trace and as an async service trace.</summary>
    public class TraceServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:5573";
        public const string WebFile = "CRMAPP01-CRMWeb-20260302-1.log";
        public const string AsyncFile = "CRMAPP01-CrmAsyncService(Server)-20260302-1.log";
        /// <summary>
        /// The field initializer runs before the constructor body, so the server is started before
        /// the trace folder is refilled.
        /// </summary>
        readonly IDisposable _server = Server.Start(Url);

        public TraceServer()
        {
            string trace = Path.Combine(Server.InstallDir, "Trace");
            // Emptying the folder first leaves exactly the two copies below, which the load tests
            // rely on when they count stored files.
            foreach (string f in Directory.GetFiles(trace)) File.Delete(f);
            File.Copy(TraceParserTests.SamplePath, Path.Combine(trace, WebFile));
            File.Copy(TraceParserTests.SamplePath, Path.Combine(trace, AsyncFile));
        }

        /// <summary>
        /// Stops the server by disposing the handle that Server.Start returned.
        /// </summary>
        public void Dispose() { _server.Dispose(); }

        /// <summary>Creates a trace action as the client does; the plug-in runs on the Create.</summary>
        public static Entity Act(int action, params object[] attributes)
        {
            var e = new Entity("galvivia_traceaction");
            e["galvivia_action"] = new OptionSetValue(action);
            // The attributes come as name and value pairs, so an odd count throws when i + 1 runs
            // past the end of the array.
            for (int i = 0; i < attributes.Length; i += 2) e[(string)attributes[i]] = attributes[i + 1];
            // Reading the record back after Create lets callers see attributes the plug-in set
            // during the Create, such as the settings the read action fills in.
            return Server.Store.Get("galvivia_traceaction", Server.Service.Create(e));
        }

        /// <summary>
        /// Only records stored by earlier tests are removed; the deployment trace settings are left
        /// as the last test set them.
        /// </summary>
        public static void Clear()
        {
            foreach (string name in new[] { "galvivia_traceentry", "galvivia_tracefile" })
                foreach (Entity e in Server.Store.Records(name)) Server.Service.Delete(name, e.Id);
        }
    }

    /// <summary>
    /// Sharing the Host collection with the job tests makes xUnit run the two classes one after the
    /// other, so only one fixture owns the server address and the trace folder at a time.
    /// </summary>
    [Collection("Host")]
    public class TraceActionPluginTests : IClassFixture<TraceServer>
    {
        static readonly DateTime Day = new DateTime(2026, 3, 2);

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with no stored files or
        /// entries.
        /// </summary>
        public TraceActionPluginTests(TraceServer server) { TraceServer.Clear(); }

        [Fact]
        public void ReadSettingsFillsTheRecord()
        {
            Server.Store.TraceSettings = new TraceSettings { Enabled = true, Categories = "Platform.Sdk:Verbose" };
            Entity e = TraceServer.Act(100);
            Assert.True((bool)e["galvivia_traceenabled"]);
            // The categories string is split into category and level: Platform.Sdk reads back as
            // 15 and Verbose as 3.
            Assert.Equal(15, e.GetAttributeValue<OptionSetValue>("galvivia_tracecategory").Value);
            Assert.Equal(3, e.GetAttributeValue<OptionSetValue>("galvivia_tracelevel").Value);
        }

        [Fact]
        public void TurnOnAndOffUpdateTheDeployment()
        {
            // Level 1 with category 0 is written as "*:Error".
            TraceServer.Act(1, "galvivia_tracelevel", new OptionSetValue(1), "galvivia_tracecategory", new OptionSetValue(0));
            Assert.True(Server.Store.TraceSettings.Enabled);
            Assert.Equal("*:Error", Server.Store.TraceSettings.Categories);
            // A second turn-on replaces the categories: level 2 with category 11 gives
            // Platform.Async at Info.
            TraceServer.Act(1, "galvivia_tracelevel", new OptionSetValue(2), "galvivia_tracecategory", new OptionSetValue(11));
            Assert.Equal("Platform.Async:Info", Server.Store.TraceSettings.Categories);
            // The turn-off action needs no attributes.
            TraceServer.Act(2);
            Assert.False(Server.Store.TraceSettings.Enabled);
        }

        [Fact]
        public void LoadFiltersByFileTypeAndLevel()
        {
            // File type 1 limits the load to the web server trace, and level 1 keeps only Error
            // entries within the one-day window.
            TraceServer.Act(3, "galvivia_filetype", new OptionSetValue(1), "galvivia_tracelevel", new OptionSetValue(1),
                "galvivia_startdate", Day, "galvivia_enddate", Day.AddDays(1));
            Entity file = Assert.Single(Server.Store.Records("galvivia_tracefile"));
            Assert.Equal(TraceServer.WebFile, file["galvivia_name"]);
            Assert.Equal(1, file.GetAttributeValue<OptionSetValue>("galvivia_filetype").Value);
            // Of the two sample entries, only the Error one passes the level filter.
            Entity entry = Assert.Single(Server.Store.Records("galvivia_traceentry"));
            Assert.Equal(1, entry.GetAttributeValue<OptionSetValue>("galvivia_level").Value);
            // Each stored entry points back to the tracefile record it was parsed from.
            Assert.Equal(file.Id, entry.GetAttributeValue<EntityReference>("galvivia_tracefileid").Id);
        }

        [Fact]
        public void LoadFiltersByCategoryAndFileName()
        {
            // No dates are given here; category 11 keeps only the Platform.Async entry, and the
            // file name keeps only the async copy.
            TraceServer.Act(3, "galvivia_tracecategory", new OptionSetValue(11), "galvivia_tracefilename", TraceServer.AsyncFile);
            Assert.Equal(TraceServer.AsyncFile, Assert.Single(Server.Store.Records("galvivia_tracefile"))["galvivia_name"]);
            Assert.Equal("Platform.Async", Assert.Single(Server.Store.Records("galvivia_traceentry"))["galvivia_category"]);
        }

        [Fact]
        public void LoadOutsideTheDatesStoresNothing()
        {
            // A window that starts the day after the sample's entries matches no file, so nothing
            // is stored.
            TraceServer.Act(3, "galvivia_startdate", Day.AddDays(1), "galvivia_enddate", Day.AddDays(2));
            Assert.Empty(Server.Store.Records("galvivia_tracefile"));
            TraceServer.Act(3, "galvivia_startdate", Day, "galvivia_enddate", Day.AddDays(1));
            // With the sample day inside the window, both copies load: 2 files with 2 entries each
            // give 2 tracefile and 4 traceentry records.
            Assert.Equal(2, Server.Store.Records("galvivia_tracefile").Count);
            Assert.Equal(4, Server.Store.Records("galvivia_traceentry").Count);
        }
    }
}
