// Stands in for the tool catalogue web service (the maker's server): on 127.0.0.1, GET Modules gives
// the tools of the data file (without their solution files), GET Modules/{id} one tool with its
// solution file, both in the service's DataContract XML.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;

namespace CatalogService
{
    public static class Server
    {
        /// <summary>Serves the tools of dataFile (an ArrayOfTool) at baseUrl; dispose to stop.</summary>
        public static IDisposable Start(string baseUrl, string dataFile)
        {
            List<Tool> tools;
            using (XmlReader reader = XmlReader.Create(dataFile))
                tools = (List<Tool>)new DataContractSerializer(typeof(List<Tool>)).ReadObject(reader);
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl.TrimEnd('/') + "/");
            listener.Start();
            string root = new Uri(baseUrl).AbsolutePath.TrimEnd('/');
            AsyncCallback next = null;
            next = result =>
            {
                HttpListenerContext context;
                try { context = listener.EndGetContext(result); listener.BeginGetContext(next, null); }
                catch (Exception) { return; }
                Handle(context, tools, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Substring(root.Length));
            };
            listener.BeginGetContext(next, null);
            return new Stopper(listener);
        }

        static void Handle(HttpListenerContext context, List<Tool> tools, string path)
        {
            Console.WriteLine(context.Request.HttpMethod + " " + path);
            HttpListenerResponse response = context.Response;
            object body = null;
            Match m = Regex.Match(path, "^/Modules(?:/([^/]+))?/?$", RegexOptions.IgnoreCase);
            Guid id;
            if (context.Request.HttpMethod == "GET" && m.Success && !m.Groups[1].Success)
                body = tools.Select(t => new Tool { Id = t.Id, Ref = t.Ref, Name = t.Name, DisplayName = t.DisplayName, ModuleName = t.ModuleName, ModuleType = t.ModuleType, Version = t.Version, AvailableOnline = t.AvailableOnline }).ToList();
            else if (context.Request.HttpMethod == "GET" && m.Success && Guid.TryParse(m.Groups[1].Value, out id))
                body = tools.FirstOrDefault(t => t.Id == id);
            try
            {
                if (body == null) response.StatusCode = 404;
                else
                {
                    response.ContentType = "application/xml; charset=utf-8";
                    var buffer = new MemoryStream();
                    new DataContractSerializer(body.GetType()).WriteObject(buffer, body);
                    response.ContentLength64 = buffer.Length;
                    buffer.WriteTo(response.OutputStream);
                }
                response.Close();
            }
            catch (Exception ex) { Console.WriteLine("Catalogue error: " + ex.Message); }
        }

        class Stopper : IDisposable
        {
            HttpListener _listener;
            public Stopper(HttpListener listener) { _listener = listener; }
            public void Dispose() { if (_listener != null) _listener.Close(); _listener = null; }
        }
    }

    static class Program
    {
        static int Main()
        {
            string url = ConfigurationManager.AppSettings["Url"];
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFile"]);
            using (Server.Start(url, data))
            {
                Console.WriteLine("Tool catalogue at " + url + " (type quit to stop)");
                for (string line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine()) { }
            }
            return 0;
        }
    }
}
