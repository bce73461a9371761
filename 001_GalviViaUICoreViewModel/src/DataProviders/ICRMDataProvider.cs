using System;
using GalviVia.Core.Enum;

namespace GalviVia.UI.Core.DataProviders
{
    /// <summary>
    /// Organization-service calls shared by the modules. Every call completes through the
    /// callback, whose AsyncState is the organization service to end the call on.
    /// </summary>
    public interface ICRMDataProvider
    {
        void RetrieveWebResourceList(WebResourceType webResourceType, AsyncCallback callback);

        void ImportSolution(object tool, Guid importJobId, string solutionFile, AsyncCallback callback);

        void RetrieveImportJob(Guid importJobId, AsyncCallback callback);
    }
}
