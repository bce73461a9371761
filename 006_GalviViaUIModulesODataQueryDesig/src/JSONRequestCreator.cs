using System;
using System.Net;

namespace GalviVia.UI.Modules.ODataQueryDesigner
{
    /// <summary>
    /// GET requests for the REST endpoint's JSON answer, asked for through the Accept header.
    /// </summary>
    public class JSONRequestCreator
    {
        public WebRequest CreateGET(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "GET";
            request.Accept = "application/json";
            return request;
        }
    }
}
