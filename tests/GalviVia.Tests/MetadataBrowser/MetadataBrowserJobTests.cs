/*
 * Drives the Metadata Browser in the hosted shell against a local CRM server and compares its
 * grids and exports with Server.Store.Metadata. Each test restarts the shell. Helpers open the
 * entities view, search it and pull each row's first cell out of the shown text with a regex. The
 * export helper answers the save dialog through Console.In and reads back the written XML
 * spreadsheet. Tests cover listing order, search by name, number or id, the four tabs of one
 * entity, exports, a stopped server and an export clicked before the list arrives.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using CrmServer;
using Silverlight.Hosting;
using Xunit;
using static GalviVia.Tests.ShellPage;

namespace GalviVia.Tests.MetadataBrowser
{
    /// <summary>The stand-in CRM server with the metadata of its data file.</summary>
    public class MetadataServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:5571";
        readonly IDisposable _server = Server.Start(Url);

        public void Dispose() { _server.Dispose(); }
    }

    [Collection("Host")]
    public class MetadataBrowserJobTests : IClassFixture<MetadataServer>
    {
        /// <summary>
        /// Workbook, Worksheet, Row, Cell and the sheet Name attribute are all in this namespace.
        /// </summary>
        static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        /// <summary>
        /// The expected entity count, shown in the view title as "Entities View (n)".
        /// </summary>
        readonly int _entities = Server.Store.Metadata.Entities.Count;

        public MetadataBrowserJobTests()
        {
            ShellPage.Start(MetadataServer.Url);
        }

        /// <summary>The first cell of each grid row shown.</summary>
        static string[] FirstCells(string shown)
        {
            // Matches lines such as "[0] Account | account | …" or "[2]* …", capturing up to the
            // first " |"; that line gives "Account".
            return Regex.Matches(shown, @"^\s*\[\d+\]\*? ([^|\r\n]*) \|", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        string OpenEntities()
        {
            Assert.True(HostPage.Click("Entities"));
            // The title shows the full count only once every entity has been loaded.
            return Shows("Entities View (" + _entities + ")");
        }

        string Search(string text, int rows)
        {
            HostPage.Type("uxSearchText", text);
            HostPage.Click("Search");
            // After a search the title count equals the rows left, so waiting for it also waits
            // for the search.
            return Shows("Entities View (" + rows + ")");
        }

        /// <summary>Clicks the toolbar's export, answers the file dialog and reads the workbook.</summary>
        static XElement[] Export(Action click)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            TextReader console = Console.In;
            Console.SetIn(new StringReader(file + "\n"));
            // The empty Run gives the UI thread a turn after the click before the file is read;
            // Console.In is restored in finally.
            try { click(); HostPage.Run(() => { }); }
            finally { Console.SetIn(console); }
            XDocument workbook = XDocument.Load(file);
            // The temp workbook is removed once loaded.
            File.Delete(file);
            return workbook.Root.Elements(Ss + "Worksheet").ToArray();
        }

        static string[][] Rows(XElement sheet)
        {
            return sheet.Descendants(Ss + "Row").Select(r => r.Elements(Ss + "Cell").Select(c => c.Value).ToArray()).ToArray();
        }

        [Fact]
        public void EntitiesListedSortedBySchemaName()
        {
            string[] names = FirstCells(OpenEntities());
            // One grid row per entity, in the same order as the sorted schema names.
            Assert.Equal(_entities, names.Length);
            Assert.Equal(Server.Store.Metadata.Entities.Select(e => e.Schema).OrderBy(n => n), names);
        }

        [Fact]
        public void EntitiesReportAStoppedServer()
        {
            ShellPage.Start(StoppedServerUrl);
            // The error is reported on opening, yet the view is still shown.
            Says("An error occurred while retrieving the entities.", () => Assert.True(HostPage.Click("Entities")));
            Shows("Entities View");
        }

        [Fact]
        public void SearchMatchesSchemaNameTypeCodeOrMetadataId()
        {
            OpenEntities();
            // Schema names match regardless of case; "9333" must match exactly one entity,
            // WebResource.
            Assert.Equal(new[] { "Account" }, FirstCells(Search("ACCOUNT", 1)));
            Assert.Equal(new[] { "WebResource" }, FirstCells(Search("9333", 1)));
            // The server's metadata ids are the MD5 of the logical name.
            string id = new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("contact"))).ToString().ToUpper();
            Assert.Equal(new[] { "Contact" }, FirstCells(Search(id, 1)));
            // An emptied box lists every entity again.
            Search("", _entities);
        }

        [Fact]
        public void OpenEntityFillsItsFourTabs()
        {
            OpenEntities();
            Search("contact", 1);
            HostPage.Pick("uxData", 0);
            Assert.True(HostPage.Click("Open Entity"));
            // The attribute grid has one row per attribute of contact.
            string shown = Shows("DataGrid uxData: " + Server.Store.Metadata.Entity("contact").Attributes.Count + " rows");
            Assert.Contains("[contact]", shown);
            // Attribute rows read schema name, logical name, display name, type.
            Assert.Contains("FullName | fullname | Full Name | String", shown);

            // Tabs 1–3 each show their first relationship row; their order matches the export's
            // sheet order below.
            HostPage.Pick("uxTab", 1);
            Shows("[0] contact_customer_accounts | account | contact | parentcustomerid");
            HostPage.Pick("uxTab", 2);
            Shows("[0] galvivia_account_contact | account | contact | galvivia_account_contact");
            HostPage.Pick("uxTab", 3);
            Shows("[0] account_primary_contact | contact | account | primarycontactid");
        }

        [Fact]
        public void ExportEntitiesWritesTheRowsShown()
        {
            OpenEntities();
            Search("user", 1);
            XElement sheet = Export(() => Assert.True(HostPage.Click("Export to Excel"))).Single();
            // The entity list exports two columns: a header row plus the one row left by the
            // search.
            Assert.Equal(new[] { new[] { "Schema Name", "Logical Name" }, new[] { "SystemUser", "systemuser" } }, Rows(sheet));
        }

        [Fact]
        public void ExportEntityWritesOneSheetATab()
        {
            OpenEntities();
            Search("account", 1);
            HostPage.Pick("uxData", 0);
            HostPage.Click("Open Entity");
            // Waits for the attributes, then for the many-to-many tab's row, before exporting.
            Shows("[0] AccountId");
            HostPage.Pick("uxTab", 2);
            Shows("[0] galvivia_account_contact");

            XElement[] sheets = Export(() => Assert.True(HostPage.Click("Export to Excel")));
            // One sheet per tab, in tab order.
            Assert.Equal(new[] { "Attributes", "Many To One", "Many To Many", "One To Many" }, sheets.Select(s => (string)s.Attribute(Ss + "Name")));
            Assert.Equal(new[] { "Schema Name", "Logical Name", "Display Name", "Type" }, Rows(sheets[0])[0]);
            // The +1 is the header row.
            Assert.Equal(Server.Store.Metadata.Entity("account").Attributes.Count + 1, Rows(sheets[0]).Length);
            Assert.Equal(new[] { "galvivia_account_contact", "account", "contact", "galvivia_account_contact" }, Rows(sheets[2])[1]);
        }

        [Fact]
        public void ExportBeforeTheListIsLoadedShowsNoData()
        {
            // Both clicks in one turn of the UI thread, before the server's answer is handled.
            HostPage.Run(() => { HostPage.Click("Entities"); HostPage.Click("Export to Excel"); });
            // The notice is shown because the list had not arrived when the export ran.
            Assert.Contains("No data to export", HostPage.Show());
            // The list still loads afterwards.
            Shows("Entities View (" + _entities + ")");
        }
    }
}
