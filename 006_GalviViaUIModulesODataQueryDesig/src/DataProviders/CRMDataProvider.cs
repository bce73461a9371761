/*
 * Sends metadata requests asynchronously to the organization service at the server URL that
 * ClientScript supplies, then turns the response for one entity into the designer's EntityClass
 * model. Each request opens a connection and passes that same proxy as the async state, so a
 * callback can call EndExecute on the proxy that began the call. RetrieveEntityAsyncCallback is
 * meant to run inside the callback given to RetrieveEntity, since it reads the first result as
 * EntityMetadata. The model it returns holds attribute lists for display, sorting and filtering,
 * one starting filter, and three relationship lists.
 */
using System;
using System.Windows;
using GalviVia.UI.Modules.ODataQueryDesigner.Model;
using GalviVia.Core;
using GalviVia.Core.CrmSdk;
using System.ServiceModel;
using System.Linq;

namespace GalviVia.UI.Modules.ODataQueryDesigner.DataProviders
{
	public class CRMDataProvider : IDataProvider
	{
        /// <summary>
        /// Set once in the constructor; every request opens its own connection to this address.
        /// </summary>
        private Uri _server;
        public CRMDataProvider()
        {
            _server = new Uri(ClientScript.GetServerUrl());
        }
         
        #region "RetrieveEntities"
        public void RetrieveEntities(AsyncCallback asyncCallback)
        {
            try
            {
                // The proxy is passed as the async state below, so the callback can end the call
                // on it.
                IOrganizationService _service = WCFHelper.GetConnection(_server);

                OrganizationRequest request = new OrganizationRequest();
                request.RequestName = "RetrieveAllEntities";
                request.Parameters = new ParameterCollection();
                // EntityFilters.Entity asks for entity-level metadata only, not attributes or
                // relationships.
                request.Parameters.Add(new KeyValuePair<string, object>("EntityFilters", EntityFilters.Entity));
                request.Parameters.Add(new KeyValuePair<string, object>("RetrieveAsIfPublished", false));

                _service.BeginExecute(request, asyncCallback, _service);
            }
            catch (FaultException<OrganizationServiceFault> ex)
            {
                throw ex;
            }
        }

        #endregion
        
        #region "RetrieveEntity"
        public void RetrieveEntity(string EntityLogicalName, bool IncludeRelationships, AsyncCallback asyncCallback)
        {
            try
            {
                IOrganizationService _service = WCFHelper.GetConnection(_server);

                OrganizationRequest request = new OrganizationRequest();
                request.RequestName = "RetrieveEntity";
                request.Parameters = new ParameterCollection();
                request.Parameters.Add(new KeyValuePair<string, object>("LogicalName", EntityLogicalName));
                // Relationships are fetched only when asked for; without them the callback's
                // relationship lists stay empty.
                if (IncludeRelationships)
                    request.Parameters.Add(new KeyValuePair<string, object>("EntityFilters", EntityFilters.Attributes | EntityFilters.Relationships));
                else
                    request.Parameters.Add(new KeyValuePair<string, object>("EntityFilters", EntityFilters.Attributes));

                request.Parameters.Add(new KeyValuePair<string, object>("MetadataId", new Guid("00000000-0000-0000-0000-000000000000")));
                request.Parameters.Add(new KeyValuePair<string, object>("RetrieveAsIfPublished", false));

                _service.BeginExecute(request, asyncCallback, _service);
            }
            catch (FaultException<OrganizationServiceFault> ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Must receive the IAsyncResult of a RetrieveEntity call; its AsyncState has to be the
        /// proxy that began it.
        /// </summary>
        public EntityClass RetrieveEntityAsyncCallback(IAsyncResult Result)
        {
            // Starts with empty names; only the lists below are filled.
            EntityClass ec = new EntityClass("","");

            IOrganizationService _service = (IOrganizationService)Result.AsyncState;

            EntityMetadata em = (EntityMetadata)_service.EndExecute(Result).Results[0].Value;

            if (em.Attributes != null)
            {
                // The "(Select All)" row goes first and only into Attributes, not into the sort or
                // filter lists.
                ec.Attributes.Add(new AttributeClass(new AttributeMetadata() { SchemaName = "(Select All)" }));
                // Sorted by the user's localized label, falling back to the schema name, and
                // limited to attributes whose AttributeOf is null.
                foreach (var am in em.Attributes.OrderBy(a => a.DisplayName.UserLocalizedLabel != null ? a.DisplayName.UserLocalizedLabel.Label : a.SchemaName).Where(a => a.AttributeOf == null))
                {
                    ec.Attributes.Add(new AttributeClass(am));
                    ec.SortByAttributes.Add(new AttributeClass(am));
					ec.FilterAttributes.Add(new AttributeClass(am));
                }

                if (ec.FilterAttributes.Count > 0)
                {
                    // One starting filter is added, holding its own array copy of the filter
                    // attributes.
                    FilterClass fc = new FilterClass();
                    fc.Attributes = new AttributeClass[ec.FilterAttributes.Count];
                    ec.FilterAttributes.CopyTo(fc.Attributes, 0);
                    ec.Filters.Add(fc);
                }
            }

            if (em.OneToManyRelationships != null)
            {
                // Only relationships valid for Advanced Find are kept; for one-to-many the listed
                // entity is the referencing one.
                var AttribList = from r in em.OneToManyRelationships.OrderBy(a => a.SchemaName)
                                 where r.IsValidForAdvancedFind.Value.Equals(true)
                                 select new { r.SchemaName, EntityLogicalName = r.ReferencingEntity };

                foreach (var r in AttribList)
                {
                    ec.Relationships_OneToMany.Add(new RelationshipClass(r.SchemaName, r.EntityLogicalName));
                }
            }

            if (em.ManyToOneRelationships != null)
            {
                // For many-to-one the listed entity is the referenced one, the entity this one
                // points to.
                var AttribList = from r in em.ManyToOneRelationships.OrderBy(a => a.SchemaName)
                                 where r.IsValidForAdvancedFind.Value.Equals(true)
                                 select new { r.SchemaName, EntityLogicalName = r.ReferencedEntity };

                foreach (var r in AttribList)
                {
                    ec.Relationships_ManyToOne.Add(new RelationshipClass(r.SchemaName, r.EntityLogicalName));
                }
            }

            if (em.ManyToManyRelationships != null)
            {
                // For many-to-many the target shown is the entity on the other side.
                var AttribList = from r in em.ManyToManyRelationships.OrderBy(a => a.SchemaName)
                                 where r.IsValidForAdvancedFind.Value.Equals(true)
                                 select new { r.SchemaName, EntityLogicalName = r.Entity1LogicalName == em.LogicalName ? r.Entity2LogicalName : r.Entity1LogicalName };

                foreach (var r in AttribList)
                {
                    ec.Relationships_ManyToMany.Add(new RelationshipClass(r.SchemaName, r.EntityLogicalName));
                }    
            }

            return ec;
            
        }
        #endregion

    }
}
