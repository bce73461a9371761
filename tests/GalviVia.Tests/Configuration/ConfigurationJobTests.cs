/*
 * Exercises the configuration module end to end. A class fixture starts a local CRM server seeded
 * with four web resources, plus a catalogue server fed from Catalog.xml. The job tests open
 * AvailableToolsView or CatalogView in the hosted shell and drive them through HostPage typing,
 * clicks and waits. All tests share the fixture's server store, so the tool that
 * CatalogListsSearchesAndInstallsATool installs is then listed by a freshly opened
 * AvailableToolsView. ImportJobParsingTests skips the UI: it calls the private ParseImportJobData
 * by reflection on a view model built without its constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CrmServer;
using GalviVia.UI.Modules.Configuration.Model;
using GalviVia.UI.Modules.Configuration.ViewModels;
using GalviVia.UI.Modules.Configuration.Views;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using Microsoft.Xrm.Sdk;
using Silverlight.Hosting;
using Xunit;
using static GalviVia.Tests.ShellPage;

namespace GalviVia.Tests.Configuration
{
    /// <summary>The stand-in CRM server with module web resources, and the stand-in catalogue.</summary>
    public class ConfigurationServers : IDisposable
    {
        public const string Url = "http://127.0.0.1:5591", CatalogUrl = "http://127.0.0.1:5592"; // the ConfigServiceUrl of Configuration/App.config
        /// <summary>
        /// _crm starts in the field initializer, before the constructor body runs, so the server is
        /// up when the web resources are added to Server.Store; _catalog can only be assigned in
        /// the constructor because it needs the Catalog.xml path.
        /// </summary>
        readonly IDisposable _crm = Server.Start(Url), _catalog;

        public ConfigurationServers()
        {
            // Each entry is "display name|name|type". The tests expect only the two galvivia_
            // entries of type 8 among the available tools; "Another" (new_ prefix) and "Script"
            // (type 3) must be left out.
            foreach (var w in new[] { "Trace Tool|galvivia_/SL/GalviVia.UI.Modules.TraceTool.xap|8", "Another|new_/SL/Another.xap|8", "JavaScript Converter|galvivia_/SL/GalviVia.UI.Modules.JavaScriptConverter.xap|8", "Script|galvivia_/SL/GalviVia.UI.Modules.js|3" })
            {
                string[] p = w.Split('|');
                // p[2] becomes the webresourcetype option value, e.g. "…|8" gives
                // OptionSetValue(8).
                Server.Store.Add(new Entity("webresource") { ["displayname"] = p[0], ["name"] = p[1], ["webresourcetype"] = new OptionSetValue(int.Parse(p[2])) });
            }
            // Catalog.xml is read from the test output directory, so it has to be copied there
            // with the build.
            _catalog = CatalogService.Server.Start(CatalogUrl, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog.xml"));
        }

        /// <summary>
        /// Stops the two servers in the reverse order of their start.
        /// </summary>
        public void Dispose() { _catalog.Dispose(); _crm.Dispose(); }
    }

    /// <summary>
    /// The "Host" collection holds every hosted-shell test class, so xUnit runs none of them in
    /// parallel against the one HostPage.
    /// </summary>
    [Collection("Host")]
    public class ConfigurationJobTests : IClassFixture<ConfigurationServers>
    {
        /// <summary>
        /// Asking for the fixture makes xUnit build ConfigurationServers once, before the class's
        /// first test, and dispose it after the last.
        /// </summary>
        public ConfigurationJobTests(ConfigurationServers servers) { }

        /// <summary>Starts the shell on serverUrl and opens the view in BodyRegion as a toolbar command does.</summary>
        static T Open<T>(string serverUrl)
        {
            // The shell must be started first, since the container is then taken from
            // ServiceLocator.Current; the view work runs inside HostPage.Run and its result is
            // handed back.
            ShellPage.Start(serverUrl);
            return HostPage.Run(() =>
            {
                var container = (IUnityContainer)ServiceLocator.Current.GetInstance(typeof(IUnityContainer));
                T view = container.Resolve<T>();
                // AddToRegion returns the region manager, so BodyRegion is looked up on it and
                // activated with the view, making it the shown body.
                container.Resolve<IRegionManager>().AddToRegion("BodyRegion", view).Regions["BodyRegion"].Activate(view);
                return view;
            });
        }

        /// <summary>How long a catalogue step may take to show.</summary>
        const int Wait = 20000;

        /// <summary>
        /// Reads DisplayName inside HostPage.Run and passes a null list through as null, so callers
        /// can check for null instead of hitting an exception.
        /// </summary>
        static string[] Names(IOrderedEnumerable<Tool> tools) { return HostPage.Run(() => tools == null ? null : tools.Select(t => t.DisplayName).ToArray()); }

        [Fact]
        public void AvailableToolsListsModuleWebResourcesSortedAndSearches()
        {
            var vm = (AvailableToolsViewModel)Open<AvailableToolsView>(ConfigurationServers.Url).DataContext;
            // FilteredToolList stays null until the tools have arrived, so the test waits up to 20
            // s for it.
            Assert.True(HostPage.WaitFor(() => vm.FilteredToolList != null, 20000));
            string[] names = Names(vm.FilteredToolList);
            // Sorted means the names equal their own ascending order.
            Assert.Equal(names.OrderBy(n => n), names);
            Assert.Contains("JavaScript Converter", names);
            Assert.Contains("Trace Tool", names);
            Assert.DoesNotContain("Another", names);
            Assert.DoesNotContain("Script", names);

            // Upper-case "TRACE" still finds "Trace Tool", so the search ignores case and narrows
            // the list to that one tool.
            HostPage.Run(() => vm.SearchCommand.Execute("TRACE"));
            Assert.Equal(new[] { "Trace Tool" }, Names(vm.FilteredToolList));
        }

        [Fact]
        public void AvailableToolsReportsAStoppedServerAndSearchesNothing()
        {
            AvailableToolsViewModel vm = null;
            // Says expects this error text while the view opens against StoppedServerUrl; vm is
            // set inside the lambda so it can be used afterwards.
            Says("An error occurred while retrieving the available tools.", () => vm = (AvailableToolsViewModel)Open<AvailableToolsView>(StoppedServerUrl).DataContext);
            // Waits for the failed load to finish before searching, so the search cannot race the
            // load.
            Assert.True(HostPage.WaitFor(() => !vm.IsBusy, Wait));
            HostPage.Run(() => vm.SearchCommand.Execute("trace"));
            // With nothing loaded, a search leaves FilteredToolList null rather than an empty
            // list.
            Assert.Null(vm.FilteredToolList);
        }

        [Fact]
        public void CatalogListsSearchesAndInstallsATool()
        {
            Open<CatalogView>(ConfigurationServers.Url);
            // The catalogue lists two tools at first; "meta" narrows them to one.
            Shows("DataGrid datagridCatalog: 2 rows", Wait);
            HostPage.Type("uxSearchText", "meta");
            HostPage.Click("Search");
            Shows("DataGrid datagridCatalog: 1 rows", Wait);
            HostPage.Pick("datagridCatalog", 0);
            HostPage.Click("Download and Install");
            Shows("Metadata Browser Installation Successful.", Wait);
            Assert.True(HostPage.Click("Close"));

            // A new AvailableToolsView queries the server again, so the tool imported above is now
            // listed.
            var vm = (AvailableToolsViewModel)Open<AvailableToolsView>(ConfigurationServers.Url).DataContext;
            Assert.True(HostPage.WaitFor(() => vm.FilteredToolList != null, 20000));
            Assert.Contains("Metadata Browser", Names(vm.FilteredToolList));
        }

        [Fact]
        public void ToolWithoutSolutionFileIsNotInstalled()
        {
            Open<CatalogView>(ConfigurationServers.Url);
            // "Trace Tool" showing means the catalogue has loaded; the test expects its entry to
            // have no solution file to import.
            Shows("Trace Tool", Wait);
            HostPage.Type("uxSearchText", "trace");
            HostPage.Click("Search");
            HostPage.Pick("datagridCatalog", 0);
            HostPage.Click("Download and Install");
            Shows("Import of Tool Trace Tool failed. Solution File not available.", Wait);
            Assert.True(HostPage.Click("Close"));
        }

        [Fact]
        public void InstallOnAStoppedServerFailsAndLetsTheDialogClose()
        {
            // The catalogue comes from CatalogUrl, so it still loads two rows; only the import
            // against the stopped CRM server fails.
            var vm = (CatalogViewModel)Open<CatalogView>(StoppedServerUrl).DataContext;
            Shows("DataGrid datagridCatalog: 2 rows", Wait);
            HostPage.Type("uxSearchText", "meta");
            HostPage.Click("Search");
            HostPage.Pick("datagridCatalog", 0);
            HostPage.Click("Download and Install");
            Shows("Import of Tool Metadata Browser failed.", Wait);
            Assert.True(HostPage.Click("Close"));
            // After the failed import the dialog closes and IsBusy is cleared.
            Assert.False(HostPage.Run(() => vm.IsBusy));
        }

        [Fact]
        public void OnlineHidesToolsNotAvailableOnline()
        {
            // An online host URL; of the two catalogue tools, only the Metadata Browser row is
            // expected.
            Open<CatalogView>("https://contoso.crm.dynamics.com");
            string shown = Shows("DataGrid datagridCatalog: 1 rows", Wait);
            Assert.Contains("Metadata Browser", shown);
        }
    }

    public class ImportJobParsingTests
    {
        /// <summary>
        /// Three cases: in progress (no result, progress 40.5), success and failure. The success
        /// row has errortext="" but expects ErrorText null; the failure row expects its errortext
        /// back.
        /// </summary>
        [Theory]
        [InlineData("<importexportxml progress=\"40.5\" processed=\"false\" />", false, 40.5, false, null)]
        [InlineData("<importexportxml progress=\"100\" processed=\"true\"><solutionManifests><solutionManifest><result result=\"success\" errorcode=\"0\" errortext=\"\" /></solutionManifest></solutionManifests></importexportxml>", true, 100, true, null)]
        [InlineData("<importexportxml progress=\"100\" processed=\"true\"><solutionManifests><solutionManifest><result result=\"failure\" errorcode=\"0x80048060\" errortext=\"The import file is invalid.\" /></solutionManifest></solutionManifests></importexportxml>", true, 100, false, "The import file is invalid.")]
        public void ImportJobDataIsParsed(string data, bool processed, double progress, bool successful, string errorText)
        {
            // GetUninitializedObject makes the view model without running any constructor, so no
            // shell or server is needed; the test depends on ParseImportJobData using nothing the
            // constructor would set.
            var vm = (CatalogViewModel)FormatterServices.GetUninitializedObject(typeof(CatalogViewModel));
            // Attributes is given a collection before job["data"] is assigned.
            var job = new GalviVia.Core.CrmSdk.Entity { Attributes = new GalviVia.Core.CrmSdk.AttributeCollection() };
            job["data"] = data;
            // Instance | NonPublic finds the private instance method; Invoke returns object, which
            // is cast to ImportJob.
            var parsed = (ImportJob)typeof(CatalogViewModel).GetMethod("ParseImportJobData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, new object[] { job });
            Assert.Equal(processed, parsed.Processed);
            Assert.Equal(progress, parsed.Progress);
            Assert.Equal(successful, parsed.ImportSuccessful);
            Assert.Equal(errorText, parsed.ErrorText);
        }
    }
}
