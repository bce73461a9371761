using System;
using System.Configuration;
using System.Net;

namespace GalviVia.Core.Service
{
    /// <summary>
    /// Asks the tool catalogue web service for its tools. Each call only starts a GET request and
    /// returns it; the caller ends it with EndGetResponse in callback.
    /// </summary>
    public static class ConfigService
    {
        /// <summary>
        /// The catalogue service's address, from the appSettings key ConfigServiceUrl.
        /// </summary>
        private static string ServiceUrl
        {
            get { return ConfigurationManager.AppSettings["ConfigServiceUrl"].TrimEnd('/') + "/"; }
        }

        /// <summary>
        /// GET Modules: the list of tools.
        /// </summary>
        public static WebRequest RetrieveModules(AsyncCallback callback)
        {
            return BeginGet("Modules", callback);
        }

        /// <summary>
        /// GET Modules/{id}: one tool with its solution file.
        /// </summary>
        public static WebRequest RetrieveModule(string id, AsyncCallback callback)
        {
            return BeginGet("Modules/" + Uri.EscapeDataString(id), callback);
        }

        private static WebRequest BeginGet(string path, AsyncCallback callback)
        {
            WebRequest request = WebRequest.Create(new Uri(ServiceUrl + path));
            request.Method = "GET";
            // As in the browser, the response never arrives inside the caller: the request is
            // started off the calling thread.
            System.Threading.ThreadPool.QueueUserWorkItem(state => request.BeginGetResponse(callback, request));
            return request;
        }
    }
}
