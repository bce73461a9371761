using System;
using System.Linq;
using System.ServiceModel;
using GalviVia.TraceTool.Core.DeploySDk;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;

namespace GalviVia.TraceTool.Core.Helpers
{
    /// <summary>
    /// Service calls of the plug-in: option set labels through the organization service, and the
    /// deployment service channel.
    /// </summary>
    public static class WCFHelper
    {
        /// <summary>
        /// Returns the label of an option set value, or an empty string when there is no such option.
        /// </summary>
        public static string GetOptionSetLabel(string entityName, string attributeName, int value, IOrganizationService service)
        {
            OptionMetadata option = GetOptions(entityName, attributeName, service).FirstOrDefault(o => o.Value == value);
            return option != null ? option.Label.UserLocalizedLabel.Label : string.Empty;
        }

        /// <summary>
        /// Returns the value of the option with the given label, or null when there is none.
        /// </summary>
        public static int? GetOptionSetValue(string entityName, string attributeName, string label, IOrganizationService service)
        {
            OptionMetadata option = GetOptions(entityName, attributeName, service).FirstOrDefault(o => o.Label.UserLocalizedLabel.Label == label);
            return option != null ? option.Value : null;
        }

        private static OptionMetadataCollection GetOptions(string entityName, string attributeName, IOrganizationService service)
        {
            RetrieveAttributeRequest request = new RetrieveAttributeRequest()
            {
                EntityLogicalName = entityName,
                LogicalName = attributeName,
                RetrieveAsIfPublished = true
            };
            RetrieveAttributeResponse response = (RetrieveAttributeResponse)service.Execute(request);
            return ((EnumAttributeMetadata)response.AttributeMetadata).OptionSet.Options;
        }

        /// <summary>
        /// Opens a channel to the deployment service of the server named in the registry.
        /// </summary>
        public static IDeploymentService GetDeploymentService()
        {
            Uri server = new Uri(RegistryHelper.ReadCRMRegKey(RegistryHelper.ServerUrlValue).ToString());
            EndpointAddress address = new EndpointAddress(new Uri(server, "/XRMDeployment/2011/Deployment.svc"));
            return new ChannelFactory<IDeploymentService>(new BasicHttpBinding(), address).CreateChannel();
        }
    }
}
