/*
 * Asynchronous metadata lookups for all entities, or for one entity's attributes or relationships,
 * each finishing through the supplied AsyncCallback.
 */
using System;

namespace GalviVia.UI.Modules.MetadataBrowser.DataProviders
{
    public interface IDataProvider
    {
        void RetrieveEntities(AsyncCallback asyncCallback);

        void RetrieveEntityAttributes(string EntityLogicalName, AsyncCallback asyncCallback);

        void RetrieveEntityRelationships(string EntityLogicalName, AsyncCallback asyncCallback);
    }
}
