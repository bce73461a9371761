using System;
using System.ServiceModel;
using GalviVia.Core.CrmSdk;

namespace GalviVia.Core
{
    /// <summary>
    /// Opens channels to the organization service's web endpoint of a CRM server.
    /// </summary>
    public static class WCFHelper
    {
        private const string ORGANIZATION_SERVICE = "XRMServices/2011/Organization.svc/web";

        /// <summary>
        /// A new channel to &lt;server&gt;/XRMServices/2011/Organization.svc/web; server may end in a
        /// slash or not.
        /// </summary>
        public static IOrganizationService GetConnection(Uri server)
        {
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
            // Metadata answers are large.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = 128;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;

            string address = server.AbsoluteUri.TrimEnd('/') + "/" + ORGANIZATION_SERVICE;
            ChannelFactory<IOrganizationService> factory = new ChannelFactory<IOrganizationService>(binding, new EndpointAddress(address));
            return factory.CreateChannel();
        }
    }
}
