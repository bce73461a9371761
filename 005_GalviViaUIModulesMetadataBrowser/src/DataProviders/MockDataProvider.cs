/*
 * Meets IDataProvider without any service: each method returns at once and never invokes the
 * callback, so nothing that waits on it receives data.
 */
using GalviVia.UI.Modules.MetadataBrowser.Model;
using System;

namespace GalviVia.UI.Modules.MetadataBrowser.DataProviders
{
    public class MockDataProvider : IDataProvider
    {
        public void RetrieveEntities(AsyncCallback asyncCallback)
        {
           
        }

        public void RetrieveEntityAttributes(string EntityLogicalName, AsyncCallback asyncCallback)
        {
            
        }

        public void RetrieveEntityRelationships(string EntityLogicalName, AsyncCallback asyncCallback)
        {
            
        }
    }
}
