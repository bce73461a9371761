/*
 * Declares asynchronous web-resource calls: list them, fetch one by id or by name, update content
 * and publish, each reporting completion through the given callback.
 */
using System;
using System.Runtime.Serialization.Json;

namespace GalviVia.UI.Modules.JavaScriptConverter.DataProviders
{
    public interface IDataProvider
    {
        void RetrieveWebResourceList(AsyncCallback asyncCallback);
        void RetrieveWebResource(String WebResourceId, AsyncCallback asyncCallback);
        void RetrieveWebResourceByName(String WebResourceName, AsyncCallback asyncCallback);
        /// <summary>
        /// The view model publishes only after this call's callback ends without error.
        /// </summary>
        void UpdateWebResource(String WebResourceId, String Content, AsyncCallback asyncCallback);
        void PublishWebResource(String WebResourceId, AsyncCallback asyncCallback);
    }
}
