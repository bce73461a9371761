using System.Collections.Generic;
using System.Linq;
using GalviVia.Core.CrmSdk;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;

namespace GalviVia.UI.Modules.ODataQueryDesigner.Helpers
{
    /// <summary>
    /// Collects the CRM 2011 OData (v2) query options of a designed query: $select, $expand,
    /// $orderby and $filter, joined by BuildQuery.
    /// </summary>
    public class ODataBuilder
    {
        #region Attributes

        private const string SELECT_ALL = "(Select All)";

        private readonly List<string> _select = new List<string>();
        private readonly List<string> _expand = new List<string>();
        private readonly List<string> _orderBy = new List<string>();
        private bool _selectAll;
        private string _filter = string.Empty;

        #endregion

        #region Public Methods

        /// <summary>
        /// The selected attributes go into $select, and those of a related entity as
        /// "Relationship/Attribute" with the relationship in $expand ("Relationship" alone when all
        /// of its attributes are chosen). With none chosen, or "(Select All)", there is no $select.
        /// </summary>
        public void ProcessSelectAttributesAndExpands(EntityClass entity)
        {
            _selectAll = IsSelectAll(entity);
            _select.AddRange(from a in entity.Attributes where a.IsSelected && a.SchemaName != SELECT_ALL select a.SchemaName);

            foreach (RelationshipClass r in entity.Relationships_OneToMany.Concat(entity.Relationships_ManyToOne).Concat(entity.Relationships_ManyToMany))
            {
                if (r.Entity == null)
                    continue;

                List<string> related = IsSelectAll(r.Entity) ? new List<string> { r.SchemaName } :
                    (from a in r.Entity.Attributes where a.IsSelected select r.SchemaName + "/" + a.SchemaName).ToList();

                if (related.Count > 0)
                {
                    _select.AddRange(related);
                    _expand.Add(r.SchemaName);
                }
            }
        }

        public void ProcessOrderByAttributes(AttributeClass attribute1, SortDirection direction1, AttributeClass attribute2, SortDirection direction2)
        {
            if (attribute1 != null)
                _orderBy.Add(attribute1.SchemaName + " " + direction1);
            if (attribute2 != null)
                _orderBy.Add(attribute2.SchemaName + " " + direction2);
        }

        public void ProcessFilters(EntityClass entity)
        {
            _filter = BuildFilter(entity, false);
        }

        /// <summary>
        /// As ProcessFilters, with a script variable named after the attribute (as the function
        /// stub names its parameters) where each value goes: "Name eq '" + Name + "'".
        /// </summary>
        public void ProcessFiltersWithVariables(EntityClass entity)
        {
            _filter = BuildFilter(entity, true);
        }

        public string BuildQuery()
        {
            List<string> options = new List<string>();

            if (!_selectAll && _select.Count > 0)
                options.Add("$select=" + string.Join(",", _select));
            if (_expand.Count > 0)
                options.Add("$expand=" + string.Join(",", _expand));
            if (_orderBy.Count > 0)
                options.Add("$orderby=" + string.Join(",", _orderBy));
            if (_filter.Length > 0)
                options.Add("$filter=" + _filter);

            return string.Join("&", options);
        }

        #endregion

        #region Private Methods

        private static bool IsSelectAll(EntityClass entity)
        {
            return entity.Attributes.Any(a => a.SchemaName == SELECT_ALL && a.IsSelected);
        }

        /// <summary>
        /// Rows are joined by "and"; the rows of a group (from its primary to its final row, which
        /// the designer keeps together) are put in parentheses and joined by the group's operator.
        /// Rows without an attribute or an operator are left out.
        /// </summary>
        private static string BuildFilter(EntityClass entity, bool variables)
        {
            List<string> conditions = new List<string>();
            List<string> group = null;
            string groupOperator = null;

            void CloseGroup()
            {
                if (group != null && group.Count > 0)
                    conditions.Add("(" + string.Join(groupOperator, group) + ")");
                group = null;
            }

            foreach (FilterClass f in entity.Filters)
            {
                if (f.IsPrimaryGroupAttribute)
                {
                    CloseGroup();
                    group = new List<string>();
                    groupOperator = " " + f.GroupLogicalOperator.ToLower() + " ";
                }

                string condition = BuildCondition(f, variables);
                if (condition != null)
                    (group ?? conditions).Add(condition);

                if (f.IsFinalGroupAttribute)
                    CloseGroup();
            }
            CloseGroup();

            return string.Join(" and ", conditions);
        }

        private static string BuildCondition(FilterClass f, bool variables)
        {
            if (f.SelectedAttribute == null || string.IsNullOrEmpty(f.FilterOperator))
                return null;

            string name = f.SelectedAttribute.SchemaName;
            AttributeTypeCode? type = f.SelectedAttribute.AttributeType;

            // Lookups are EntityReference and option sets and money are complex types in the
            // OData model, so their value is reached through a member.
            string property = name;
            switch (type)
            {
                case AttributeTypeCode.Lookup:
                case AttributeTypeCode.Customer:
                case AttributeTypeCode.Owner:
                    property = name + "/Id";
                    break;
                case AttributeTypeCode.Picklist:
                case AttributeTypeCode.State:
                case AttributeTypeCode.Status:
                case AttributeTypeCode.Money:
                    property = name + "/Value";
                    break;
            }

            string value = FormatValue(type, variables ? "\" + " + name + " + \"" : f.Value ?? string.Empty, variables);

            switch (f.FilterOperator)
            {
                case "Equals": return property + " eq " + value;
                case "Does Not Equal": return property + " ne " + value;
                case "Contains": return "substringof(" + value + "," + property + ")";
                case "Does Not Contain": return "not substringof(" + value + "," + property + ")";
                case "Begins With": return "startswith(" + property + "," + value + ")";
                case "Does Not Begin With": return "not startswith(" + property + "," + value + ")";
                case "Ends With": return "endswith(" + property + "," + value + ")";
                case "Does Not End With": return "not endswith(" + property + "," + value + ")";
                case "Is Greater Than": return property + " gt " + value;
                case "Is Greater That or Equal To":
                case "On Or After": return property + " ge " + value;
                case "Is Less Than": return property + " lt " + value;
                case "Is Less Than or Equal To":
                case "On Or Before": return property + " le " + value;
                case "Contains Data": return property + " ne null";
                case "Does Not Contain Data": return property + " eq null";
            }
            return null;
        }

        /// <summary>
        /// Writes the value as an OData literal of the attribute's type: text quoted (quotes
        /// doubled), dates as datetime'...', ids as guid'...', decimals and money with M, the rest
        /// (numbers, booleans, option values) as typed.
        /// </summary>
        private static string FormatValue(AttributeTypeCode? type, string value, bool variables)
        {
            switch (type)
            {
                case AttributeTypeCode.DateTime:
                    return "datetime'" + value + "'";
                case AttributeTypeCode.Uniqueidentifier:
                case AttributeTypeCode.Lookup:
                case AttributeTypeCode.Customer:
                case AttributeTypeCode.Owner:
                    return "guid'" + value + "'";
                case AttributeTypeCode.Decimal:
                case AttributeTypeCode.Money:
                    return value + "M";
                case AttributeTypeCode.Boolean:
                case AttributeTypeCode.Integer:
                case AttributeTypeCode.BigInt:
                case AttributeTypeCode.Double:
                case AttributeTypeCode.Picklist:
                case AttributeTypeCode.State:
                case AttributeTypeCode.Status:
                    return value;
                default:
                    return "'" + (variables ? value : value.Replace("'", "''")) + "'";
            }
        }

        #endregion
    }
}
