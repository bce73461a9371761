/*
 * Contract between the trace tool and its data source. The server methods start asynchronous work,
 * return nothing and report through the supplied AsyncCallback. The three list methods
 * synchronously return the Item choices that filter arguments are drawn from.
 */
using System;
using System.Collections.ObjectModel;
using GalviVia.UI.Modules.TraceTool.Model;

namespace GalviVia.UI.Modules.TraceTool.DataProviders
{
    public interface IDataProvider
    {
        void RetrieveTraceEntryListFromServer(Item level, Item category, Item filetype, Item fileName, DateTime from, DateTime to, AsyncCallback asyncCallback);
        void RetrieveTraceEntryList(Item level, Item category, Item filetype, Item fileNamee, DateTime from, DateTime to, AsyncCallback asyncCallback);
        void RetrieveTraceFileNames( AsyncCallback asyncCallback);
        void RetrieveTraceSettings(AsyncCallback asyncCallback);
        void RetrieveTraceAction(Guid TraceActionId, AsyncCallback asyncCallback);
        void SetTraceSettings(TraceSettings Settings, AsyncCallback asyncCallback);
        ObservableCollection<Item> RetrieveCategories();
        ObservableCollection<Item> RetrieveLevels();
        ObservableCollection<Item> RetrieveFileTypes();
    }
}
