// Stand-in for the CRM server's deployment service (Deployment.svc): the project's own
// IDeploymentService contract, Retrieve and Update of the deployment's TraceSettings.
using System;
using System.ServiceModel;
using GalviVia.TraceTool.Core.DeploySDk;
using Microsoft.Xrm.Sdk.Deployment;

namespace CrmServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class DeploymentService : IDeploymentService
    {
        readonly Store _store;

        public DeploymentService(Store store) { _store = store; }

        public DeploymentObject Retrieve(DeploymentEntityType entityType, EntityInstanceId id)
        {
            Server.Log("Deployment Retrieve " + entityType);
            // Only TraceSettings is served; CRM's deployment service also retrieves other types,
            // such as Organization.
            if (entityType != DeploymentEntityType.TraceSettings) throw NotSupported(entityType.ToString());
            lock (_store) return Copy(_store.TraceSettings);
        }

        public void Update(DeploymentObject deploymentObject)
        {
            var settings = deploymentObject as TraceSettings;
            Server.Log("Deployment Update " + (deploymentObject == null ? "null" : deploymentObject.GetType().Name));
            if (settings == null) throw NotSupported(deploymentObject == null ? "null" : deploymentObject.GetType().Name);
            lock (_store) _store.TraceSettings = Copy(settings);
        }

        /// <summary>
        /// Delete, Execute and RetrieveAll only throw a fault here; CRM's deployment service
        /// performs them.
        /// </summary>
        public void Delete(DeploymentEntityType entityType, EntityInstanceId id) { throw NotSupported("Delete"); }

        public DeploymentServiceResponse Execute(DeploymentServiceRequest request) { throw NotSupported("Execute"); }

        public EntityInstanceId[] RetrieveAll(DeploymentEntityType entityType) { throw NotSupported("RetrieveAll"); }

        static TraceSettings Copy(TraceSettings s)
        {
            return new TraceSettings { CallStack = s.CallStack, Categories = s.Categories, Directory = s.Directory, Enabled = s.Enabled, FileSize = s.FileSize };
        }

        static FaultException NotSupported(string what)
        {
            return new FaultException(string.Format("'{0}' is not supported by this server.", what));
        }
    }
}
