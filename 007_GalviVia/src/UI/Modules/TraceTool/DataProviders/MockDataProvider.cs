/*
 * Answers the IDataProvider calls from fixed in-memory data and makes no service calls. Each of
 * the three lookup methods builds a new ObservableCollection of Item name and value pairs and
 * returns it. Every call therefore hands back a separate list, which a caller can cache or change
 * without affecting later results.
 */
using System;
using System.Linq;
using GalviVia.UI.Modules.TraceTool.Model;
using System.Collections.ObjectModel;

namespace GalviVia.UI.Modules.TraceTool.DataProviders
{
    /// <summary>
    /// Three members are implemented explicitly, so code can reach them only through an
    /// IDataProvider reference. The others are public and can also be called on the class type
    /// itself.
    /// </summary>
    public class MockDataProvider : IDataProvider
    {
        void IDataProvider.RetrieveTraceEntryListFromServer(Item level, Item category, Item filetype, Item fileName, DateTime from, DateTime to, AsyncCallback asyncCallback)
        {
           
        }

        void IDataProvider.RetrieveTraceFileNames(AsyncCallback asyncCallback)
        {
          
        }

        void IDataProvider.RetrieveTraceEntryList(Item level, Item category, Item filetype, Item fileName, DateTime to, DateTime from, AsyncCallback asyncCallback)
        {
            ObservableCollection<TraceEntry> list = new ObservableCollection<TraceEntry>();

            list.Add(new TraceEntry { File = new Item { Name = "Async", Value = "1234" }, Action = "action", Category = "category", Date = DateTime.Now, Details = "details", Level = "level", Method = "method", Organization = "organisation", Process = "process", Thread = "thread", User = "user" });

            list.Add(new TraceEntry { File = new Item { Name = "Sync", Value = "3212" }, Action = "action 1", Category = "category 1", Date = DateTime.Now, Details = "details 1", Level = "level 1", Method = "method 1", Organization = "organisation 1", Process = "process 1", Thread = "thread 1", User = "user 1" });
            list.Add(new TraceEntry { File = new Item { Name = "Sandbox", Value = "7812" }, Action = "action 2", Category = "category 2", Date = DateTime.Now, Details = "details 2", Level = "level 2", Method = "method 2", Organization = "organisation 2", Process = "process 2", Thread = "thread 2", User = "user 2" });
           
        }

        public void RetrieveTraceSettings(AsyncCallback asyncCallback)
        {

            TraceSettings settings = new TraceSettings();
            settings.Enabled = true;
            settings.Category = new Item("1","");
            settings.Level = new Item("1", "");
        }


        public void RetrieveTraceAction(Guid TraceActionId, AsyncCallback asyncCallback)
        {
           
        }

        public void SetTraceSettings(TraceSettings Settings, AsyncCallback asyncCallback)
        {
            
        }

        /// <summary>
        /// Returns 34 entries whose values run from "0" to "33". "All Categories", with value "0",
        /// comes first, ahead of the named categories. The values are strings, so sorting by value
        /// would be textual and would place "10" before "2".
        /// </summary>
        public ObservableCollection<Item> RetrieveCategories()
        {
            ObservableCollection<Item> categories = new ObservableCollection<Item>();

            categories.Add(new Item() { Name = "All Categories", Value = "0" });
            categories.Add(new Item() { Name = "Application", Value = "1" });
            categories.Add(new Item() { Name = "Application_Outlook", Value = "2" });
            categories.Add(new Item() { Name = "DataMigration", Value = "3" });
            categories.Add(new Item() { Name = "Deployment_SDK", Value = "4" });
            categories.Add(new Item() { Name = "Exception", Value = "5" });
            categories.Add(new Item() { Name = "Etm", Value = "6" });
            categories.Add(new Item() { Name = "NewOrgUtility", Value = "7" });
            categories.Add(new Item() { Name = "ObjectModel", Value = "8" });
            categories.Add(new Item() { Name = "ParameterFilter", Value = "9" });
            categories.Add(new Item() { Name = "Platform", Value = "10" });
            categories.Add(new Item() { Name = "Platform_Async", Value = "11" });
            categories.Add(new Item() { Name = "Platform_ImportExportPublish", Value = "12" });
            categories.Add(new Item() { Name = "Platform_Import", Value = "13" });
            categories.Add(new Item() { Name = "Platform_Metadata", Value = "14" });
            categories.Add(new Item() { Name = "Platform_Sdk", Value = "15" });
            categories.Add(new Item() { Name = "Platform_Soap", Value = "16" });
            categories.Add(new Item() { Name = "Platform_Sql", Value = "17" });
            categories.Add(new Item() { Name = "Platform_Workflow", Value = "18" });
            categories.Add(new Item() { Name = "Reports", Value = "19" });
            categories.Add(new Item() { Name = "Sandbox", Value = "20" });
            categories.Add(new Item() { Name = "Sandbox_AssemblyCache", Value = "21" });
            categories.Add(new Item() { Name = "Sandbox_LoadBalancer", Value = "22" });
            categories.Add(new Item() { Name = "Sandbox_CallReturn", Value = "23" });
            categories.Add(new Item() { Name = "Sandbox_EnterExit", Value = "24" });
            categories.Add(new Item() { Name = "Sandbox_StartStop", Value = "25" });
            categories.Add(new Item() { Name = "Sandbox_Performance", Value = "26" });
            categories.Add(new Item() { Name = "Sandbox_Monitoring", Value = "27" });
            categories.Add(new Item() { Name = "SchedulingEngine", Value = "28" });
            categories.Add(new Item() { Name = "ServiceBus", Value = "29" });
            categories.Add(new Item() { Name = "Shared", Value = "30" });
            categories.Add(new Item() { Name = "SharePointCollaboration", Value = "31" });
            categories.Add(new Item() { Name = "Unmanaged_Outlook", Value = "32" });
            categories.Add(new Item() { Name = "Unmanaged_Platform", Value = "33" });
                         

            return categories;
        }

        /// <summary>
        /// Five entries with string values "1" to "5". The numbers follow list position, not
        /// severity, so Warning ("4") comes after Verbose ("3"), and Off takes the last value.
        /// </summary>
        public ObservableCollection<Item> RetrieveLevels()
        {
            ObservableCollection<Item> levels = new ObservableCollection<Item>();
            levels.Add(new Item() { Name = "Error", Value = "1" });
            levels.Add(new Item() { Name = "Info", Value = "2" });
            levels.Add(new Item() { Name = "Verbose", Value = "3" });
            levels.Add(new Item() { Name = "Warning", Value = "4" });
            levels.Add(new Item() { Name = "Off", Value = "5" });
            
            return levels;
        }

        /// <summary>
        /// Eight entries valued "1" to "8". Unlike the category list there is no catch-all entry,
        /// so a caller that needs one must add it itself.
        /// </summary>
        public ObservableCollection<Item> RetrieveFileTypes()
        {
            ObservableCollection<Item> filetypes = new ObservableCollection<Item>();
            filetypes.Add(new Item() { Name = "CRMWeb", Value = "1" });
            filetypes.Add(new Item() { Name = "CrmAsyncService Maintenance", Value = "2" });
            filetypes.Add(new Item() { Name = "CrmAsyncService Server", Value = "3" });
            filetypes.Add(new Item() { Name = "Sandbox Worker Process", Value = "4" });
            filetypes.Add(new Item() { Name = "Sandbox Host Service", Value = "5" });
            filetypes.Add(new Item() { Name = "xrm Deployment", Value = "6" });            
            filetypes.Add(new Item() { Name = "Help", Value = "7" });
            filetypes.Add(new Item() { Name = "UnZip", Value = "8" });
            
            return filetypes;
        }
    }
}
