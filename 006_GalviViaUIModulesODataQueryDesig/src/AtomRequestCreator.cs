using System;
using System.Net;

namespace GalviVia.UI.Modules.ODataQueryDesigner
{
    /// <summary>
    /// GET requests for the REST endpoint's ATOM feed.
    /// </summary>
    public class AtomRequestCreator
    {
        public WebRequest CreateGET(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "GET";
            request.Accept = "application/atom+xml";
            return request;
        }

        /// <summary>
        /// Through the browser's own HTTP stack (which carries the browser's sign-in), where a GET
        /// takes no headers: the endpoint answers ATOM by default.
        /// </summary>
        public WebRequest CreateGETFWithBrowserHttp(Uri uri)
        {
            WebRequest request = WebRequest.Create(uri);
            request.Method = "GET";
            return request;
        }
    }
}
