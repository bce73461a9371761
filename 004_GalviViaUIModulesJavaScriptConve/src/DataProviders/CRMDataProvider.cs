/*
 * Starts organization service calls for the JavaScript converter: listing JScript web resources,
 * reading one by id or by name, writing new content and publishing a resource. Each method opens a
 * connection to the server read at construction and passes that service as the async state, so the
 * callback can end the call on the same service. Content is sent as UTF-8 bytes in base64, and
 * publishing is a separate PublishXml request.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using GalviVia.Core;
using GalviVia.Core.CrmSdk;
using GalviVia.Core.Enum;

namespace GalviVia.UI.Modules.JavaScriptConverter.DataProviders
{
    /// <summary>
    /// Reads and writes JScript web resources through the organization service. Each method only
    /// starts the call; the service travels as the async state so the callback can end it.
    /// </summary>
    public class CRMDataProvider : IDataProvider
    {
        /// <summary>
        /// Read once from the hosting page's server URL, and each method opens a new connection to
        /// it.
        /// </summary>
        private Uri _server;

        public CRMDataProvider()
        {
            _server = new Uri(ClientScript.GetServerUrl());
        }

        /// <summary>
        /// All web resources of type JScript, through the shared provider's list by type.
        /// </summary>
        public void RetrieveWebResourceList(AsyncCallback asyncCallback)
        {
            // The shared provider builds its own server Uri, so this instance's _server is not
            // used for the list.
            new GalviVia.UI.Core.DataProviders.CRMDataProvider().RetrieveWebResourceList(WebResourceType.JSCRIPT, asyncCallback);
        }

        /// <summary>
        /// WebResourceId must be a Guid string, or new Guid throws a FormatException before any
        /// call starts. The retrieved content arrives base64-encoded.
        /// </summary>
        public void RetrieveWebResource(String WebResourceId, AsyncCallback asyncCallback)
        {
            IOrganizationService service = WCFHelper.GetConnection(_server);
            ColumnSet columns = new ColumnSet();
            columns.Columns = new ObservableCollection<string>(new string[] { "webresourceid", "name", "displayname", "description", "content" });
            service.BeginRetrieve("webresource", new Guid(WebResourceId), columns, asyncCallback, service);
        }

        /// <summary>
        /// The name must match exactly, and the callback gets an entity collection that is empty
        /// when no web resource has that name.
        /// </summary>
        public void RetrieveWebResourceByName(String WebResourceName, AsyncCallback asyncCallback)
        {
            IOrganizationService service = WCFHelper.GetConnection(_server);
            QueryExpression query = new QueryExpression();
            query.EntityName = "webresource";
            query.ColumnSet = new ColumnSet();
            query.ColumnSet.Columns = new ObservableCollection<string>(new string[] { "webresourceid", "name", "content" });
            query.Criteria = new FilterExpression();
            ConditionExpression condition = new ConditionExpression();
            condition.AttributeName = "name";
            condition.Operator = ConditionOperator.Equal;
            condition.Values.Add(WebResourceName);
            query.Criteria.Conditions.Add(condition);
            service.BeginRetrieveMultiple(query, asyncCallback, service);
        }

        /// <summary>
        /// Web resource content is stored base64-encoded.
        /// </summary>
        public void UpdateWebResource(String WebResourceId, String Content, AsyncCallback asyncCallback)
        {
            IOrganizationService service = WCFHelper.GetConnection(_server);
            Entity entity = new Entity();
            entity.LogicalName = "webresource";
            entity.Id = new Guid(WebResourceId);
            // Only webresourceid and content are set, so the update changes the content and leaves
            // the other attributes as they are.
            entity.Attributes = new AttributeCollection();
            entity["webresourceid"] = entity.Id;
            // Example: the content "a" becomes the single UTF-8 byte 0x61 and is stored as "YQ==".
            entity["content"] = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(Content));
            service.BeginUpdate(entity, asyncCallback, service);
        }

        public void PublishWebResource(String WebResourceId, AsyncCallback asyncCallback)
        {
            IOrganizationService service = WCFHelper.GetConnection(_server);
            OrganizationRequest request = new OrganizationRequest();
            request.RequestName = "PublishXml";
            request.Parameters = new ParameterCollection();
            // The id is wrapped in braces here, so callers pass it without braces. Only this one
            // web resource is published.
            request.Parameters.Add(new KeyValuePair<string, object>("ParameterXml",
                "<importexportxml><webresources><webresource>{" + WebResourceId + "}</webresource></webresources></importexportxml>"));
            service.BeginExecute(request, asyncCallback, service);
        }
    }
}
