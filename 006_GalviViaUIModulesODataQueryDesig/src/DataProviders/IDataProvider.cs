/*
 * Contract for asynchronous entity retrieval: the retrieval calls take an AsyncCallback, and a
 * separate method turns an IAsyncResult into an EntityClass.
 */
using System;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;

namespace GalviVia.UI.Modules.ODataQueryDesigner.DataProviders
{
    public interface IDataProvider
    {
        void RetrieveEntities(AsyncCallback asyncCallback);
        void RetrieveEntity(string EntityLogicalName, bool IncludeRelationships, AsyncCallback asyncCallback);
        EntityClass RetrieveEntityAsyncCallback(IAsyncResult Result);
    }
}
