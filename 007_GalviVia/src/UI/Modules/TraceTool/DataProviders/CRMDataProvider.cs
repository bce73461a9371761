/*
 * Talks to a CRM organization service over WCF for a trace viewer: it builds queries and create
 * requests, starts them asynchronously, and leaves completion to the caller's callback. Every
 * server method opens a connection to the URL captured in the constructor. Filter arguments arrive
 * as Item pairs from the three hard-coded lists at the end. Their Name and Value strings feed
 * conditions, option set values and sentinel checks such as "All Categories" and "Off". Settings
 * changes, settings requests and server-side trace requests are all sent as new
 * galvivia_traceaction records, told apart by their galvivia_action code.
 */
using System;
using System.ServiceModel;
using System.Collections.ObjectModel;
using GalviVia.UI.Modules.TraceTool.Model;
using GalviVia.Core.CrmSdk;


namespace GalviVia.UI.Modules.TraceTool.DataProviders
{
    /// <summary>
    /// The trace query methods are explicit interface implementations, so they can only be called
    /// through an IDataProvider reference; the settings, action and list methods are also public on
    /// the class.
    /// </summary>
    public class CRMDataProvider : IDataProvider
    {
        /// <summary>
        /// Server base address, resolved once at construction and reused by every call to
        /// WCFHelper.GetConnection.
        /// </summary>
        private Uri _server;

        public CRMDataProvider()
        {
            _server = new Uri(GalviVia.Core.ClientScript.GetServerUrl());
        }

        /// <summary>
        /// Queries nothing itself: it creates a galvivia_traceaction record with action code 3 that
        /// carries the chosen filters and date range, and the callback receives the result of that
        /// create.
        /// </summary>
        void IDataProvider.RetrieveTraceEntryListFromServer(Item level, Item category, Item filetype, Item fileName, DateTime from, DateTime to, AsyncCallback asyncCallback)
        {

            try
            {
                var service = GalviVia.Core.WCFHelper.GetConnection(_server);
                var entity = new Entity();
                entity.LogicalName = "galvivia_traceaction";
                entity.Attributes = new AttributeCollection();
                entity["galvivia_action"] = new OptionSetValue()
                {
                    Value = 3
                };
                
                // Each optional filter is written only when its Item is supplied; a null Item
                // leaves that attribute unset on the record.
                if (fileName != null)
                {
                    entity["galvivia_tracefilename"] = fileName.Name;
                }
                if (level != null)
                {
                    // Level and category values are parsed as integers for the option set, so a
                    // non-numeric Value makes int.Parse throw before anything is sent; for
                    // example, the Warning item's "4" becomes OptionSetValue 4.
                    entity["galvivia_tracelevel"] = new OptionSetValue() { Value = int.Parse(level.Value) };
                }
                if (category != null)
                {
                    entity["galvivia_tracecategory"] = new OptionSetValue() { Value = int.Parse(category.Value) };
                }
                // The "All File Types" sentinel counts as no file type, so its value 0 is never
                // sent.
                if (filetype != null && filetype.Name != "All File Types")
                {
                    entity["galvivia_filetype"] = new OptionSetValue() { Value = int.Parse(filetype.Value) };
                }
                entity["galvivia_startdate"] = from;
                entity["galvivia_enddate"] = to;

                // The service is passed as the async state so the callback can reach the same
                // connection through AsyncState to complete the call.
                service.BeginCreate(entity, asyncCallback, service);
            }

            catch (FaultException<OrganizationServiceFault> ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a QueryExpression over galvivia_traceentry and starts it with
        /// BeginRetrieveMultiple. Level, category and date conditions go into the top-level filter
        /// with its default operator, while file-type and file-name conditions go through a join to
        /// galvivia_tracefile.
        /// </summary>
        void IDataProvider.RetrieveTraceEntryList(Item level, Item category, Item filetype, Item fileName, DateTime from, DateTime to, AsyncCallback asyncCallback)
        {
            var service = GalviVia.Core.WCFHelper.GetConnection(_server);
            var query = new QueryExpression();

            query.ColumnSet = new ColumnSet();
            query.ColumnSet.Columns = new ObservableCollection<string>(new string[] {"galvivia_category", "galvivia_level", "galvivia_date", "galvivia_tracefileid", "galvivia_method", "galvivia_organization", "galvivia_action", "galvivia_details", "galvivia_user" });


            query.EntityName = "galvivia_traceentry";
            query.ColumnSet = new ColumnSet();
            query.ColumnSet.AllColumns = true;              

            var filter = new FilterExpression();
            query.Criteria = filter;
            ConditionExpression condition;
            // The "Off" level means no level filter. Any other level matches galvivia_level on the
            // Item's Value string, so Verbose filters on "3".
            if (level != null && level.Name != "Off")
            {
                condition = new ConditionExpression();
                condition.AttributeName = "galvivia_level";
                condition.Operator = ConditionOperator.Equal;
                condition.Values.Add(level.Value);
                filter.Conditions.Add(condition);
            }

            // Category matches on the display name rather than the number, with underscores turned
            // into dots, so "Platform_Sql" is compared as "Platform.Sql".
            if (category != null && category.Name != "All Categories")
            {
                condition = new ConditionExpression();
                condition.AttributeName = "galvivia_category";
                condition.Operator = ConditionOperator.Equal;
                condition.Values.Add(category.Name.Replace("_", "."));
                filter.Conditions.Add(condition);
            }

            // The join is added only when at least one file criterion is not its "All" sentinel.
            // The single | evaluates both sides, and each side checks for null on its own.
            if ((filetype != null && filetype.Name != "All File Types") | (fileName != null && fileName.Name != "All Files"))
            {
                var linkEntity = new LinkEntity();
                // With an inner join, entries whose galvivia_tracefileid has no matching trace
                // file drop out whenever this link is present; both link conditions must hold
                // together.
                linkEntity.JoinOperator = JoinOperator.Inner;
                linkEntity.LinkFromEntityName = "galvivia_traceentry";
                linkEntity.LinkToEntityName = "galvivia_tracefile";
                linkEntity.LinkFromAttributeName = "galvivia_tracefileid";
                linkEntity.LinkToAttributeName = "galvivia_tracefileid";
                linkEntity.LinkCriteria = new FilterExpression();
                linkEntity.LinkCriteria.FilterOperator = LogicalOperator.And;
                if (filetype != null && filetype.Name != "All File Types")
                {
                    condition = new ConditionExpression();
                    condition.AttributeName = "galvivia_filetype";
                    condition.Operator = ConditionOperator.Equal;
                    condition.Values.Add(filetype.Value);
                    linkEntity.LinkCriteria.Conditions.Add(condition);
                }
                if (fileName != null && fileName.Name != "All Files")
                {
                    condition = new ConditionExpression();
                    // The file name is matched against the trace file's galvivia_name, the same
                    // field that RetrieveTraceFileNames returns.
                    condition.AttributeName = "galvivia_name";
                    condition.Operator = ConditionOperator.Equal;
                    condition.Values.Add(fileName.Name);
                    linkEntity.LinkCriteria.Conditions.Add(condition);
                }

                query.LinkEntities.Add(linkEntity);
            }


            // The date range is always applied. Both bounds are sent in the sortable "s" format
            // (yyyy-MM-ddTHH:mm:ss), which carries no time-zone designator.
            condition = new ConditionExpression();
            condition.AttributeName = "galvivia_date";
            condition.Operator = ConditionOperator.Between;
            condition.Values.Add(from.ToString("s"));
            condition.Values.Add(to.ToString("s"));
            filter.Conditions.Add(condition);



            service.BeginRetrieveMultiple(query, asyncCallback, service);
        }

        /// <summary>
        /// Lists trace file records with only their name and id columns and no criteria, so every
        /// record the query can see is returned.
        /// </summary>
        void IDataProvider.RetrieveTraceFileNames(AsyncCallback asyncCallback)
        {
            var service = GalviVia.Core.WCFHelper.GetConnection(_server);
            var query = new QueryExpression();

            query.ColumnSet = new ColumnSet();
            query.ColumnSet.Columns = new ObservableCollection<string>(new string[] { "galvivia_name", "galvivia_tracefileid" });
            query.EntityName = "galvivia_tracefile";

            service.BeginRetrieveMultiple(query, asyncCallback, service);
        }


        /// <summary>
        /// Requests the current settings by creating a galvivia_traceaction with action code 100;
        /// the callback gets the result of the create, not the settings themselves.
        /// </summary>
        public void RetrieveTraceSettings(AsyncCallback asyncCallback)
        {

            try
            {
                var service = GalviVia.Core.WCFHelper.GetConnection(_server);
                var entity = new Entity();
                entity.LogicalName = "galvivia_traceaction";
                entity.Attributes = new AttributeCollection();
                entity["galvivia_action"] = new OptionSetValue()
                {
                    Value = 100
                };
                service.BeginCreate(entity, asyncCallback, service);
            }

            catch (FaultException<OrganizationServiceFault> ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches one galvivia_traceaction by id with all columns, such as a record created by the
        /// other action methods.
        /// </summary>
        public void RetrieveTraceAction(Guid TraceActionId, AsyncCallback asyncCallback)
        {

            try
            {
                var service = GalviVia.Core.WCFHelper.GetConnection(_server);
                var colset = new ColumnSet();
                colset.AllColumns = true;
                service.BeginRetrieve("galvivia_traceaction", TraceActionId, colset, asyncCallback, service);
            }

            catch (FaultException<OrganizationServiceFault> ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Turns settings into an action record. When Enabled, it sends code 1 with the parsed
        /// level and category; otherwise it sends code 2 with neither. Level and Category must
        /// therefore be non-null with numeric Values whenever Enabled is true.
        /// </summary>
        public void SetTraceSettings(Model.TraceSettings Settings, AsyncCallback asyncCallback)
        {

            try
            {
                var service = GalviVia.Core.WCFHelper.GetConnection(_server);
                var entity = new Entity();
                entity.LogicalName = "galvivia_traceaction";
                entity.Attributes = new AttributeCollection();
                if (Settings.Enabled)
                {
                    entity["galvivia_action"] = new OptionSetValue()
                    {
                        Value = 1
                    };
                    entity["galvivia_tracelevel"] = new OptionSetValue()
                    {
                        Value = int.Parse(Settings.Level.Value)
                    };
                    entity["galvivia_tracecategory"] = new OptionSetValue()
                    {
                        Value = int.Parse(Settings.Category.Value)
                    };
                }
                else
                {
                    entity["galvivia_action"] = new OptionSetValue()
                    {
                        Value = 2
                    };
                }
                service.BeginCreate(entity, asyncCallback, service);
            }

            catch (FaultException<OrganizationServiceFault> ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fixed category list. Entry 0 is the "All Categories" sentinel that
        /// RetrieveTraceEntryList skips, and names use underscores that the entry query turns into
        /// dots.
        /// </summary>
        public ObservableCollection<Item> RetrieveCategories()
        {
            ObservableCollection<Item> items = new ObservableCollection<Item>();
            items.Add(new Item() { Name = "All Categories", Value = "0" });
            items.Add(new Item() { Name = "Application", Value = "1" });
            items.Add(new Item() { Name = "Application_Outlook", Value = "2" });
            items.Add(new Item() { Name = "DataMigration", Value = "3" });
            items.Add(new Item() { Name = "Deployment_SDK", Value = "4" });
            items.Add(new Item() { Name = "Exception", Value = "5" });
            items.Add(new Item() { Name = "Etm", Value = "6" });
            items.Add(new Item() { Name = "NewOrgUtility", Value = "7" });
            items.Add(new Item() { Name = "ObjectModel", Value = "8" });
            items.Add(new Item() { Name = "ParameterFilter", Value = "9" });
            items.Add(new Item() { Name = "Platform", Value = "10" });
            items.Add(new Item() { Name = "Platform_Async", Value = "11" });
            items.Add(new Item() { Name = "Platform_ImportExportPublish", Value = "12" });
            items.Add(new Item() { Name = "Platform_Import", Value = "13" });
            items.Add(new Item() { Name = "Platform_Metadata", Value = "14" });
            items.Add(new Item() { Name = "Platform_Sdk", Value = "15" });
            items.Add(new Item() { Name = "Platform_Soap", Value = "16" });
            items.Add(new Item() { Name = "Platform_Sql", Value = "17" });
            items.Add(new Item() { Name = "Platform_Workflow", Value = "18" });
            items.Add(new Item() { Name = "Reports", Value = "19" });
            items.Add(new Item() { Name = "Sandbox", Value = "20" });
            items.Add(new Item() { Name = "Sandbox_AssemblyCache", Value = "21" });
            items.Add(new Item() { Name = "Sandbox_LoadBalancer", Value = "22" });
            items.Add(new Item() { Name = "Sandbox_CallReturn", Value = "23" });
            items.Add(new Item() { Name = "Sandbox_EnterExit", Value = "24" });
            items.Add(new Item() { Name = "Sandbox_StartStop", Value = "25" });
            items.Add(new Item() { Name = "Sandbox_Performance", Value = "26" });
            items.Add(new Item() { Name = "Sandbox_Monitoring", Value = "27" });
            items.Add(new Item() { Name = "SchedulingEngine", Value = "28" });
            items.Add(new Item() { Name = "ServiceBus", Value = "29" });
            items.Add(new Item() { Name = "Shared", Value = "30" });
            items.Add(new Item() { Name = "SharePointCollaboration", Value = "31" });
            items.Add(new Item() { Name = "Unmanaged_Outlook", Value = "32" });
            items.Add(new Item() { Name = "Unmanaged_Platform", Value = "33" });
            return items;
        }

        /// <summary>
        /// Values 1 to 4 line up with the Levels enum. "Off" (5) has no enum member and is the
        /// sentinel that RetrieveTraceEntryList treats as no level filter.
        /// </summary>
        public ObservableCollection<Item> RetrieveLevels()
        {
            ObservableCollection<Item> items = new ObservableCollection<Item>();
            items.Add(new Item() { Name = "Error", Value = "1" });
            items.Add(new Item() { Name = "Info", Value = "2" });
            items.Add(new Item() { Name = "Verbose", Value = "3" });
            items.Add(new Item() { Name = "Warning", Value = "4" });
            items.Add(new Item() { Name = "Off", Value = "5" });
            return items;
        }


        /// <summary>
        /// File types keyed by number. "All File Types" (0) is the sentinel that both trace entry
        /// methods use to leave the file type out.
        /// </summary>
        public ObservableCollection<Item> RetrieveFileTypes()
        {
            ObservableCollection<Item> items = new ObservableCollection<Item>();
            items.Add(new Item() { Name = "All File Types", Value = "0" });
            items.Add(new Item() { Name = "CRMWeb", Value = "1" });
            items.Add(new Item() { Name = "CrmAsyncService Maintenance", Value = "2" });
            items.Add(new Item() { Name = "CrmAsyncService Server", Value = "3" });
            items.Add(new Item() { Name = "Sandbox Worker Process", Value = "4" });
            items.Add(new Item() { Name = "Sandbox Host Service", Value = "5" });
            items.Add(new Item() { Name = "xrm Deployment", Value = "6" });
            items.Add(new Item() { Name = "Help", Value = "7" });
            items.Add(new Item() { Name = "UnZip", Value = "8" });

            return items;
        }
    }
}
