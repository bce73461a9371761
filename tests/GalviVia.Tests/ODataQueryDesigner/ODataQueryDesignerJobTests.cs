/*
 * Drives the OData Query Designer in the hosted shell against a local CRM server holding two
 * accounts. The constructor restarts the shell, opens the designer and waits for the entity list
 * before each test. Tests pick an entity, attributes, a relationship, sorts and filter rows
 * through named controls. They check the generated URL and its length, the generated script, Atom
 * and JSON answers, and behaviour on a stopped server or an online host. One test reaches the
 * DesignerViewModel through BodyRegion to check where relationship replies land.
 */
using System;
using System.IO;
using System.Linq;
using CrmServer;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;
using GalviVia.UI.Modules.ODataQueryDesigner.ViewModels;
using GalviVia.UI.Modules.ODataQueryDesigner.Views;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Xrm.Sdk;
using Silverlight.Hosting;
using Xunit;
using static GalviVia.Tests.ShellPage;

namespace GalviVia.Tests.ODataQueryDesigner
{
    /// <summary>The stand-in CRM server with two accounts.</summary>
    public class ODataServer : IDisposable
    {
        public const string Url = "http://127.0.0.1:5581";
        readonly IDisposable _server = Server.Start(Url);

        public ODataServer()
        {
            // Alpha Ltd matches startswith(Name,'A') and Beta does not, which the Execute test
            // relies on.
            Server.Store.Add(new Entity("account") { ["name"] = "Alpha Ltd", ["numberofemployees"] = 10, ["address1_city"] = "Oslo" });
            Server.Store.Add(new Entity("account") { ["name"] = "Beta", ["numberofemployees"] = 3 });
        }

        public void Dispose() { _server.Dispose(); }
    }

    [Collection("Host")]
    public class ODataQueryDesignerJobTests : IClassFixture<ODataServer>
    {
        /// <summary>
        /// The OData endpoint under the server URL; generated and navigated URLs start with it.
        /// </summary>
        const string Service = ODataServer.Url + "/xrmservices/2011/OrganizationData.svc";

        public ODataQueryDesignerJobTests(ODataServer crm)
        {
            ShellPage.Start(ODataServer.Url);
            Assert.True(HostPage.Click("OData Query Designer"));
            // Row [8] appearing means the entity list has loaded.
            Shows("[8] WebResourceSet");
        }

        /// <summary>
        /// HostPage.Type returns false when the control is missing; the control name becomes the
        /// failure message.
        /// </summary>
        static void Type(string name, string text) { Assert.True(HostPage.Type(name, text), name); }

        static void ChooseAccounts()
        {
            Type("uxEntity", "AccountSet");
            Shows("[0] [ ] (Select All)");
        }

        static void FilterRow(int row, string attribute, string op, string value, bool group = false)
        {
            // The row is picked first, so the filter attribute, operator and value boxes edit that
            // row.
            Assert.True(HostPage.Pick("uxFilters", row));
            Type("uxFilterAttribute", attribute);
            Type("uxFilterOperator", op);
            Type("uxFilterValue", value);
            if (group) Assert.True(HostPage.Click("Select for Group"));
        }

        [Fact]
        public void OpenListsEntitiesSorted()
        {
            string shown = Shows("ComboBox uxEntity");
            // AccountSet, ContactSet and SystemUserSet must appear in that order.
            Assert.True(shown.IndexOf("[0] AccountSet") < shown.IndexOf("[1] ContactSet") && shown.IndexOf("[1] ContactSet") < shown.IndexOf("SystemUserSet"));
        }

        [Fact]
        public void DesignAndGenerateQueryAndScript()
        {
            ChooseAccounts();
            Type("uxAttributes", "[ ] Account Name");
            Assert.True(HostPage.Click("Include Attribute"));
            Assert.True(HostPage.Pick("uxTabs", 2));
            Type("uxManyToOne", "account_primary_contact");
            Shows("[6] [ ] Full Name");
            Type("uxManyToOneAttributes", "[ ] Full Name");
            Assert.True(HostPage.Click("Include Many To One Attribute"));
            Assert.True(HostPage.Pick("uxTabs", 4));
            Type("uxSortBy1", "Name");
            Type("uxSortBy2", "CreatedOn");
            // "true" on the descending button makes the second sort "CreatedOn desc".
            Type("uxSortBy2Desc", "true");
            Assert.True(HostPage.Pick("uxTabs", 5));
            FilterRow(0, "Name", "Begins With", "A");
            FilterRow(1, "NumberOfEmployees", "Is Greater Than", "5", true);
            FilterRow(2, "Address1_City", "Equals", "Oslo", true);
            // Group OR joins the two rows marked for grouping, so rows 1 and 2 are bracketed with
            // "or".
            Assert.True(HostPage.Click("Group OR"));
            Assert.True(HostPage.Click("Generate"));

            string query = "/AccountSet?$select=Name,account_primary_contact/FullName&$expand=account_primary_contact&$orderby=Name asc,CreatedOn desc&$filter=";
            string url = Service + query + "startswith(Name,'A') and (NumberOfEmployees gt 5 or Address1_City eq 'Oslo')";
            Shows("TextBox uxQuery: " + url);
            // The length counter is shown against a 2048 limit and must equal the full URL's
            // length.
            Shows("Length: " + url.Length + "/2048");
            Assert.True(HostPage.Pick("uxTabs", 6));
            string code = Shows("| RetrieveRecords : function(Name, NumberOfEmployees, Address1_City){");
            // In the script, every filter value becomes a splice of the function parameter of the
            // same name.
            Assert.Contains("| var query = \"" + query + "startswith(Name,'\" + Name + \"') and (NumberOfEmployees gt \" + NumberOfEmployees + \" or Address1_City eq '\" + Address1_City + \"')\";", code);
            Assert.Contains("| function ExecuteQuery(query) {", code);
        }

        [Fact]
        public void OpenReportsAStoppedServer()
        {
            ShellPage.Start(StoppedServerUrl);
            // The error is reported while the designer opens against a stopped server.
            Says("An error occurred while retrieving the entities.", () => Assert.True(HostPage.Click("OData Query Designer")));
        }

        [Fact]
        public void ManyToManyFromTheSecondEntityListsTheFirstEntitysAttributes()
        {
            Type("uxEntity", "ContactSet");
            Shows("[1] [ ] Birthday");
            Assert.True(HostPage.Pick("uxTabs", 3));
            Type("uxManyToMany", "galvivia_account_contact");
            // From ContactSet, the many-to-many relationship lists the account's attributes.
            Shows("[ ] Account Name");
        }

        [Fact]
        public void RelatedMetadataGoesToTheRelationshipItWasAskedFor()
        {
            Type("uxEntity", "ContactSet");
            Shows("[1] [ ] Birthday");
            var vm = HostPage.Run(() => (DesignerViewModel)((DesignerView)((IRegionManager)ServiceLocator.Current.GetInstance(typeof(IRegionManager))).Regions["BodyRegion"].ActiveViews.First()).DataContext);
            // The first relationship of each list; these same objects are checked for their
            // replies below.
            RelationshipClass[] asked = HostPage.Run(() => new[] { vm.OneToMany_RelationshipList[0], vm.ManyToOne_RelationshipList[0], vm.ManyToMany_RelationshipList[0] });
            // Each selection is cleared in the same turn of the UI thread, before its reply arrives.
            HostPage.Run(() =>
            {
                vm.SelectedOneToManyRelationship = asked[0];
                vm.SelectedOneToManyRelationship = null;
                vm.SelectedManyToOneRelationship = asked[1];
                vm.SelectedManyToOneRelationship = null;
                vm.SelectedManyToManyRelationship = asked[2];
                vm.SelectedManyToManyRelationship = null;
            });
            // Every reply must land on the relationship it was asked for, even though the
            // selection moved on; the test allows 15 s.
            Assert.True(HostPage.WaitFor(() => asked.All(r => r.Entity != null), 15000));
        }

        [Fact]
        public void ExecuteShowsAtomAndJsonAnswersAndTheNoticeOffPremise()
        {
            ChooseAccounts();
            Assert.True(HostPage.Pick("uxTabs", 5));
            FilterRow(0, "Name", "Begins With", "A");
            Assert.True(HostPage.Click("Generate"));
            Assert.True(HostPage.Click("Execute"));
            Shows("TextBlock: Successful");
            Assert.True(HostPage.Pick("uxTabs", 7));
            // Tab 7 is the Atom answer and tab 8 the JSON one; only Alpha Ltd passes the filter.
            Assert.DoesNotContain("Beta", Shows("<d:Name>Alpha Ltd</d:Name>"));
            Assert.True(HostPage.Pick("uxTabs", 8));
            Assert.DoesNotContain("Beta", Shows("TextBox uxJson: {\"d\":{\"results\":[{"));
            // The answers' connections are given back: the next metadata call gets through.
            Type("uxEntity", "ContactSet");
            Assert.True(HostPage.Pick("uxTabs", 0));
            Shows("[1] [ ] Birthday");

            // The host page is switched to an online URL; finally switches it back so later tests
            // use the local server.
            HostPage.Open("https://contoso.crm.dynamics.com");
            try
            {
                Assert.True(HostPage.Click("Execute"));
                Assert.True(HostPage.Pick("uxTabs", 8));
                // On the online host the JSON tab shows this notice, while the Atom tab still
                // answers, here for the ContactSet chosen above.
                Shows("TextBox uxJson: The JSON execution test is not supported by this tool when hosted in an IFD or CRM Online environment.");
                Assert.True(HostPage.Pick("uxTabs", 7));
                Shows("<title type=\"text\">ContactSet</title>");
            }
            finally { HostPage.Open(ODataServer.Url); }
        }

        [Fact]
        public void OpenInBrowserNavigatesToTheQuery()
        {
            ChooseAccounts();
            Assert.True(HostPage.Click("Generate"));
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { Assert.True(HostPage.Click("Open in Browser")); }
            finally { Console.SetOut(console); }
            // Navigation is written to console output, so the captured text must hold the query
            // URL.
            Assert.Contains("Navigate: " + Service + "/AccountSet?", output.ToString());
        }
    }
}
