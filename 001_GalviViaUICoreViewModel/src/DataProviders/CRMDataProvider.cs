using System;
using System.Collections.ObjectModel;
using GalviVia.Core;
using GalviVia.Core.CrmSdk;
using GalviVia.Core.Enum;

namespace GalviVia.UI.Core.DataProviders
{
    /// <summary>
    /// Calls the organization service of the CRM server hosting the page. Each method only starts
    /// the call; the service travels as the async state so the callback can end it.
    /// </summary>
    public class CRMDataProvider : ICRMDataProvider
    {
        private readonly Uri _server;

        public CRMDataProvider()
        {
            _server = new Uri(ClientScript.GetServerUrl());
        }

        /// <summary>
        /// Name and display name of the web resources of the given type.
        /// </summary>
        public void RetrieveWebResourceList(WebResourceType webResourceType, AsyncCallback callback)
        {
            IOrganizationService service = WCFHelper.GetConnection(_server);
            QueryExpression query = new QueryExpression();
            query.EntityName = "webresource";
            query.ColumnSet = new ColumnSet();
            query.ColumnSet.Columns = new ObservableCollection<string>(new string[] { "webresourceid", "name", "displayname" });
            query.Criteria = new FilterExpression();
            ConditionExpression condition = new ConditionExpression();
            condition.AttributeName = "webresourcetype";
            condition.Operator = ConditionOperator.Equal;
            condition.Values.Add((int)webResourceType);
            query.Criteria.Conditions.Add(condition);
            service.BeginRetrieveMultiple(query, callback, service);
        }

        /// <summary>
        /// ImportSolution of the solution file (base64 of the solution zip), followed through the
        /// import job with the given id. The tool is not sent.
        /// </summary>
        public void ImportSolution(object tool, Guid importJobId, string solutionFile, AsyncCallback callback)
        {
            IOrganizationService service = WCFHelper.GetConnection(_server);
            OrganizationRequest request = new OrganizationRequest();
            request.RequestName = "ImportSolution";
            request.Parameters = new ParameterCollection();
            request.Parameters.Add(new KeyValuePair<string, object>("CustomizationFile", System.Convert.FromBase64String(solutionFile)));
            request.Parameters.Add(new KeyValuePair<string, object>("ImportJobId", importJobId));
            request.Parameters.Add(new KeyValuePair<string, object>("OverwriteUnmanagedCustomizations", true));
            request.Parameters.Add(new KeyValuePair<string, object>("PublishWorkflows", true));
            service.BeginExecute(request, callback, service);
        }

        /// <summary>
        /// The import job's data: the XML that reports its progress and result.
        /// </summary>
        public void RetrieveImportJob(Guid importJobId, AsyncCallback callback)
        {
            IOrganizationService service = WCFHelper.GetConnection(_server);
            ColumnSet columns = new ColumnSet();
            columns.Columns = new ObservableCollection<string>(new string[] { "importjobid", "data" });
            service.BeginRetrieve("importjob", importJobId, columns, callback, service);
        }
    }
}
