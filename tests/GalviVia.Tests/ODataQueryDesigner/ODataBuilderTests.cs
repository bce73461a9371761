/*
 * Unit tests for ODataBuilder, built from the designer's model classes with no server. Each test
 * makes a fresh builder, calls the Process method under test, then calls BuildQuery. Helpers build
 * attributes, an entity whose first attribute is "(Select All)", and filter rows. Tests check
 * $select and $expand, $orderby, each filter operator per attribute type, and grouping. They also
 * check variable placeholders with CodeGenerator's function stub, and EnumBoolConverter's
 * sort-button binding.
 */
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Modules.ODataQueryDesigner;
using GalviVia.UI.Modules.ODataQueryDesigner.Helpers;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;
using Xunit;

namespace GalviVia.Tests.ODataQueryDesigner
{
    public class ODataBuilderTests
    {
        static AttributeClass Attr(string name, AttributeTypeCode type = AttributeTypeCode.String, bool selected = false)
        {
            // Only schema name and type are set on the metadata; UpdateSelected is the checkbox
            // state.
            return new AttributeClass(new AttributeMetadata { SchemaName = name, AttributeType = type }) { UpdateSelected = selected };
        }

        /// <summary>An entity with "(Select All)" first, as the data provider builds it.</summary>
        static EntityClass Entity(bool selectAll, params AttributeClass[] attributes)
        {
            var e = new EntityClass("AccountSet", "account");
            // "(Select All)" must come first; checking it stands for every attribute of the
            // entity.
            e.Attributes.Add(Attr("(Select All)", selected: selectAll));
            foreach (var a in attributes) e.Attributes.Add(a);
            return e;
        }

        static FilterClass Row(string name, AttributeTypeCode type, string op, string value = null)
        {
            return new FilterClass { SelectedAttribute = Attr(name, type), FilterOperator = op, Value = value };
        }

        static string Filter(params FilterClass[] rows)
        {
            // An entity with only "(Select All)", so nothing but the filter rows reaches the
            // query.
            var e = Entity(false);
            foreach (var r in rows) e.Filters.Add(r);
            var b = new ODataBuilder();
            b.ProcessFilters(e);
            return b.BuildQuery();
        }

        static string Select(EntityClass e)
        {
            var b = new ODataBuilder();
            b.ProcessSelectAttributesAndExpands(e);
            return b.BuildQuery();
        }

        [Fact]
        public void SelectListsChosenAttributesAndNoneOrSelectAllGivesNoSelect()
        {
            // Worked: Name and Telephone1 checked, AccountNumber not → "$select=Name,Telephone1",
            // in list order.
            Assert.Equal("$select=Name,Telephone1", Select(Entity(false, Attr("Name", selected: true), Attr("AccountNumber"), Attr("Telephone1", selected: true))));
            Assert.Equal("", Select(Entity(false, Attr("Name"))));
            // A checked "(Select All)" outweighs individual checks and gives no $select at all.
            Assert.Equal("", Select(Entity(true, Attr("Name", selected: true))));
        }

        [Fact]
        public void RelatedAttributesAreSelectedThroughTheirExpandedRelationship()
        {
            var e = Entity(false, Attr("Name", selected: true));
            var contact = new RelationshipClass("account_primary_contact", "contact") { Entity = Entity(false, Attr("FullName", selected: true), Attr("EMailAddress1")) };
            var owner = new RelationshipClass("user_accounts", "systemuser") { Entity = Entity(true, Attr("FullName", selected: true)) };
            e.Relationships_ManyToOne.Add(contact);
            e.Relationships_ManyToOne.Add(owner);
            e.Relationships_OneToMany.Add(new RelationshipClass("contact_customer_accounts", "contact"));
            // Worked: contact has FullName checked → "account_primary_contact/FullName"; owner has
            // "(Select All)" → bare "user_accounts"; both are expanded. The one-to-many
            // relationship has no Entity and adds nothing.
            Assert.Equal("$select=Name,account_primary_contact/FullName,user_accounts&$expand=account_primary_contact,user_accounts", Select(e));
        }

        [Fact]
        public void OrderByTakesBothSortsWithTheirDirections()
        {
            var b = new ODataBuilder();
            b.ProcessOrderByAttributes(Attr("Name"), SortDirection.asc, Attr("CreatedOn"), SortDirection.desc);
            Assert.Equal("$orderby=Name asc,CreatedOn desc", b.BuildQuery());
            b = new ODataBuilder();
            b.ProcessOrderByAttributes(null, SortDirection.asc, Attr("CreatedOn"), SortDirection.desc);
            // A null first sort is skipped, leaving only the second.
            Assert.Equal("$orderby=CreatedOn desc", b.BuildQuery());
        }

        /// <summary>
        /// Operator names must match the builder's text exactly. Strings are quoted with ' doubled
        /// (O'Neil → 'O''Neil'). Money and Decimal get an M suffix; Money, like Picklist, compares
        /// /Value. DateTime is wrapped as datetime'…'. Lookup and Owner compare /Id, and Lookup and
        /// Uniqueidentifier values are written as guid'…'. The two data checks take no value and
        /// test null.
        /// </summary>
        [Theory]
        [InlineData("Equals", AttributeTypeCode.String, "O'Neil", "Name eq 'O''Neil'")]
        [InlineData("Does Not Equal", AttributeTypeCode.Integer, "5", "Name ne 5")]
        [InlineData("Contains", AttributeTypeCode.String, "ab", "substringof('ab',Name)")]
        [InlineData("Does Not Contain", AttributeTypeCode.Memo, "ab", "not substringof('ab',Name)")]
        [InlineData("Begins With", AttributeTypeCode.String, "ab", "startswith(Name,'ab')")]
        [InlineData("Does Not Begin With", AttributeTypeCode.String, "ab", "not startswith(Name,'ab')")]
        [InlineData("Ends With", AttributeTypeCode.String, "ab", "endswith(Name,'ab')")]
        [InlineData("Does Not End With", AttributeTypeCode.String, "ab", "not endswith(Name,'ab')")]
        [InlineData("Is Greater Than", AttributeTypeCode.Money, "10.5", "Name/Value gt 10.5M")]
        [InlineData("Is Greater That or Equal To", AttributeTypeCode.Decimal, "1", "Name ge 1M")]
        [InlineData("On Or After", AttributeTypeCode.DateTime, "2011-01-01T00:00:00Z", "Name ge datetime'2011-01-01T00:00:00Z'")]
        [InlineData("Is Less Than", AttributeTypeCode.Double, "2.5", "Name lt 2.5")]
        [InlineData("Is Less Than or Equal To", AttributeTypeCode.BigInt, "7", "Name le 7")]
        [InlineData("On Or Before", AttributeTypeCode.DateTime, "2011-01-01", "Name le datetime'2011-01-01'")]
        [InlineData("Equals", AttributeTypeCode.Lookup, "a1b2", "Name/Id eq guid'a1b2'")]
        [InlineData("Equals", AttributeTypeCode.Uniqueidentifier, "a1b2", "Name eq guid'a1b2'")]
        [InlineData("Equals", AttributeTypeCode.Picklist, "3", "Name/Value eq 3")]
        [InlineData("Equals", AttributeTypeCode.Boolean, "true", "Name eq true")]
        [InlineData("Contains Data", AttributeTypeCode.String, null, "Name ne null")]
        [InlineData("Does Not Contain Data", AttributeTypeCode.Owner, null, "Name/Id eq null")]
        public void EachOperatorWritesItsODataCondition(string op, AttributeTypeCode type, string value, string expected)
        {
            Assert.Equal("$filter=" + expected, Filter(Row("Name", type, op, value)));
        }

        [Fact]
        public void RowsJoinByAndAndGroupsByTheirOperatorInParentheses()
        {
            var a = Row("Name", AttributeTypeCode.String, "Equals", "A");
            var b = Row("Telephone1", AttributeTypeCode.String, "Begins With", "0");
            var c = Row("Address1_City", AttributeTypeCode.String, "Equals", "Oslo");
            var d = Row("NumberOfEmployees", AttributeTypeCode.Integer, "Is Greater Than", "5");
            b.IsPrimaryGroupAttribute = true; b.GroupLogicalOperator = "OR";
            c.IsFinalGroupAttribute = true; c.GroupLogicalOperator = "OR";
            // Worked: b opens a group and c closes it, both OR, so they become "(… or …)"; a and d
            // stay outside; everything is joined with "and". The trailing empty FilterClass adds
            // nothing.
            Assert.Equal("$filter=Name eq 'A' and (startswith(Telephone1,'0') or Address1_City eq 'Oslo') and NumberOfEmployees gt 5",
                Filter(a, b, c, d, new FilterClass()));
        }

        [Fact]
        public void VariablesStandWhereTheValuesGoNamedAsTheFunctionParameters()
        {
            var e = Entity(false);
            e.Filters.Add(Row("Name", AttributeTypeCode.String, "Contains", "x"));
            e.Filters.Add(Row("PrimaryContactId", AttributeTypeCode.Lookup, "Equals", "y"));
            e.Filters.Add(Row("Telephone1", AttributeTypeCode.String, "Contains Data"));
            var b = new ODataBuilder();
            b.ProcessFiltersWithVariables(e);
            // Each value becomes a splice into generated JavaScript, e.g. '" + Name + "'.
            // "Contains Data" takes no value and so no variable. The stub names parameters after
            // the rows that have one, in row order.
            Assert.Equal("$filter=substringof('\" + Name + \"',Name) and PrimaryContactId/Id eq guid'\" + PrimaryContactId + \"' and Telephone1 ne null", b.BuildQuery());
            Assert.Equal("RetrieveRecords : function(Name, PrimaryContactId)", new GalviVia.UI.Modules.ODataQueryDesigner.CodeGenerator().BuildFunctionStub(e));
        }

        [Fact]
        public void UncheckedSortButtonWritesNoDirection()
        {
            var converter = new EnumBoolConverter();
            // A checked button with parameter "desc" gives SortDirection.desc.
            Assert.Equal(SortDirection.desc, converter.ConvertBack(true, typeof(SortDirection), "desc", null));
            // An unchecked button returns UnsetValue, so the binding writes no direction back to
            // the source.
            Assert.Same(System.Windows.DependencyProperty.UnsetValue, converter.ConvertBack(false, typeof(SortDirection), "asc", null));
        }
    }
}
