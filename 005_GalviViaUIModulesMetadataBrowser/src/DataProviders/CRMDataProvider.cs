/*
 * Sends metadata queries for entities to the organization service over WCF and returns the results
 * through a callback that the caller supplies. Each method connects to the server address stored
 * by the constructor, builds an OrganizationRequest from a message name and parameters, and starts
 * BeginExecute. The proxy is passed as the async state, so the callback can recover it to finish
 * the call. No method waits for a response; results reach only the caller's callback.
 */
using System;
using GalviVia.Core;
using CrmSdk = GalviVia.Core.CrmSdk;

namespace GalviVia.UI.Modules.MetadataBrowser.DataProviders
{
    public class CRMDataProvider : IDataProvider
    {
        /// <summary>
        /// Read once in the constructor; all three methods connect to this address.
        /// </summary>
        private readonly Uri _server;

        public CRMDataProvider()
        {
            // The Uri constructor throws if the returned string is not a valid absolute address,
            // so construction fails before any request is made.
            _server = new Uri(ClientScript.GetServerUrl());

        }
        public void RetrieveEntities(AsyncCallback asyncCallback)
        {
            
            try
            {
                var _ServiceProxy = WCFHelper.GetConnection(_server);

                // EntityFilters.Entity limits the result to entity-level metadata with no
                // attributes or relationships; RetrieveAsIfPublished false returns only published
                // definitions.
                CrmSdk.OrganizationRequest request = new CrmSdk.OrganizationRequest
                {
                    RequestName = "RetrieveAllEntities",
                    Parameters = new CrmSdk.ParameterCollection
                {
                    new CrmSdk.KeyValuePair<string, object>("EntityFilters", CrmSdk.EntityFilters.Entity),
                    new CrmSdk.KeyValuePair<string, object>("RetrieveAsIfPublished", false)
                }
                };

                // The proxy goes in as AsyncState so the callback can call EndExecute on the same
                // connection.
                var response = _ServiceProxy.BeginExecute(request, asyncCallback, _ServiceProxy);
            }
            catch (global::System.ServiceModel.FaultException<CrmSdk.OrganizationServiceFault> ex)
            {
                throw ex;
            }
        }

        public void RetrieveEntityAttributes(string EntityLogicalName, AsyncCallback asyncCallback)
        {

            try
            {
                var _ServiceProxy = WCFHelper.GetConnection(_server);

                // Attributes and relationships both use the RetrieveEntity message and differ only
                // in EntityFilters; an empty MetadataId makes LogicalName the lookup key.
                CrmSdk.OrganizationRequest request = new CrmSdk.OrganizationRequest
                {
                    RequestName = "RetrieveEntity",
                    Parameters = new CrmSdk.ParameterCollection
                {
                    new CrmSdk.KeyValuePair<string, object>("LogicalName", EntityLogicalName),
                    new CrmSdk.KeyValuePair<string, object>("EntityFilters", CrmSdk.EntityFilters.Attributes),
                    new CrmSdk.KeyValuePair<string, object>("MetadataId", Guid.Empty),
                    new CrmSdk.KeyValuePair<string, object>("RetrieveAsIfPublished", false)
                }
                };

                var response = _ServiceProxy.BeginExecute(request, asyncCallback, _ServiceProxy);
            }
            catch (global::System.ServiceModel.FaultException<CrmSdk.OrganizationServiceFault> ex)
            {
                throw ex; ;
            }
        }

        public void RetrieveEntityRelationships(string EntityLogicalName, AsyncCallback asyncCallback)
        {
            try
            {
                var _ServiceProxy = WCFHelper.GetConnection(_server);

                CrmSdk.OrganizationRequest request = new CrmSdk.OrganizationRequest
                {
                    RequestName = "RetrieveEntity",
                    Parameters = new CrmSdk.ParameterCollection
                {
                    new CrmSdk.KeyValuePair<string, object>("LogicalName", EntityLogicalName),
                    new CrmSdk.KeyValuePair<string, object>("EntityFilters", CrmSdk.EntityFilters.Relationships),
                    new CrmSdk.KeyValuePair<string, object>("MetadataId", Guid.Empty),
                    new CrmSdk.KeyValuePair<string, object>("RetrieveAsIfPublished", false)
                }
                };

                var response = _ServiceProxy.BeginExecute(request, asyncCallback, _ServiceProxy);
            }
            catch (global::System.ServiceModel.FaultException<CrmSdk.OrganizationServiceFault> ex)
            {
                throw ex; ;
            }
        }
    }
}
