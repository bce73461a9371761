// Stand-in for the CRM server: starts its services on one address (organization, REST and
// deployment), writes the CRM registry keys and loads the project's web resources.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Xml;
using GalviVia.TraceTool.Core;
using GalviVia.TraceTool.Core.DeploySDk;
using Microsoft.Win32;
using Microsoft.Xrm.Sdk;

namespace CrmServer
{
    public static class Server
    {
        static readonly string Folder = Path.GetDirectoryName(typeof(Server).Assembly.Location);

        /// <summary>The records and settings of the running server.</summary>
        public static Store Store { get; private set; }

        /// <summary>The organization service in-process (plug-ins run as over the wire).</summary>
        public static IOrganizationService Service { get; private set; }

        /// <summary>The CRM install folder; its Trace folder holds the .log files.</summary>
        public static string InstallDir { get; private set; }

        /// <summary>The calling user of every request.</summary>
        public static Guid UserId { get; private set; }

        internal static void Log(string line) { Console.WriteLine(line); }

        static string Setting(string key, string fallback) { return ConfigurationManager.AppSettings[key] ?? fallback; }

        /// <summary>Starts the services at baseUrl (the form of the Url setting); dispose to stop.</summary>
        public static IDisposable Start(string baseUrl)
        {
            baseUrl = baseUrl.TrimEnd('/');
            Store = new Store(Metadata.Load(Path.Combine(Folder, "Metadata.xml")));
            UserId = Store.Add(new Entity("systemuser") { ["fullname"] = "CRM Administrator", ["domainname"] = @"CRM\administrator", ["isdisabled"] = false });
            var plugins = new Dictionary<string, Type> { { "galvivia_traceaction", typeof(TraceActionPlugin) } };
            // Every request runs as the single administrator created above. The real server
            // authenticates each caller and runs the request as that user.
            Service = new OrganizationService(Store, false, plugins, UserId);
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max, HostNameComparisonMode = HostNameComparisonMode.Exact };
            var organization = new ServiceHost(new OrganizationService(Store, true, plugins, UserId));
            organization.AddServiceEndpoint(typeof(IOrganizationService), binding, baseUrl + "/XRMServices/2011/Organization.svc/web");
            var deployment = new ServiceHost(new DeploymentService(Store));
            deployment.AddServiceEndpoint(typeof(IDeploymentService), binding, new Uri(new Uri(baseUrl), "/XRMDeployment/2011/Deployment.svc"));
            organization.Open();
            deployment.Open();
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            Listen(listener, Store, baseUrl);

            InstallDir = Path.GetFullPath(Path.Combine(Folder, Setting("InstallDir", "CrmInstall")));
            Directory.CreateDirectory(Path.Combine(InstallDir, "Trace"));
            _baseUrl = baseUrl;
            WriteRegistry();
            LoadWebResources(Setting("WebResources", "galvivia_/JSConverter/ConversionList.xml=004_GalviViaUIModulesJavaScriptConve/ConversionList.xml"));
            return new Stopper(() => { listener.Close(); deployment.Close(); organization.Close(); });
        }

        static void Listen(HttpListener listener, Store store, string baseUrl)
        {
            AsyncCallback next = null;
            next = result =>
            {
                HttpListenerContext context;
                try { context = listener.EndGetContext(result); listener.BeginGetContext(next, null); }
                catch (Exception) { return; }
                try { Rest.Handle(context, store, baseUrl); }
                catch (Exception ex) { Log("REST error: " + ex.Message); try { context.Response.StatusCode = 500; context.Response.Close(); } catch (Exception) { } }
            };
            listener.BeginGetContext(next, null);
        }

        static string _baseUrl;

        /// <summary>The values CRM setup writes under HKLM\SOFTWARE\Microsoft\MSCRM.</summary>
        static void WriteRegistry()
        {
            // Only the install folder and server URL are written here. Real setup writes many more
            // values under this key.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\MSCRM"))
            {
                key.SetValue("CRM_Server_InstallDir", InstallDir);
                key.SetValue("ServerUrl", _baseUrl);
            }
        }

        /// <summary>
        /// Loads web resources from the project's files as importing its solution would. The
        /// setting lists "name=path" pairs split by ';': a file gets that name, each file of a
        /// folder gets the name as prefix. Relative paths are found from the program's folder up.
        /// </summary>
        static void LoadWebResources(string setting)
        {
            var types = new Dictionary<string, int> { { ".htm", 1 }, { ".html", 1 }, { ".css", 2 }, { ".js", 3 }, { ".xml", 4 }, { ".png", 5 }, { ".jpg", 6 }, { ".gif", 7 }, { ".xap", 8 }, { ".xsl", 9 }, { ".ico", 10 } };
            foreach (string pair in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                string path = Find(parts[1].Trim());
                if (path == null) { Log("Web resource file not found: " + parts[1]); continue; }
                IEnumerable<KeyValuePair<string, string>> files = Directory.Exists(path)
                    ? Directory.GetFiles(path).Select(f => new KeyValuePair<string, string>(parts[0].Trim() + Path.GetFileName(f), f))
                    : new[] { new KeyValuePair<string, string>(parts[0].Trim(), path) };
                foreach (var f in files.Where(f => types.ContainsKey(Path.GetExtension(f.Value).ToLowerInvariant())))
                {
                    Store.Add(new Entity("webresource") { ["name"] = f.Key, ["displayname"] = Path.GetFileName(f.Value), ["webresourcetype"] = new OptionSetValue(types[Path.GetExtension(f.Value).ToLowerInvariant()]), ["content"] = Convert.ToBase64String(File.ReadAllBytes(f.Value)), ["ismanaged"] = false });
                    Log("Web resource " + f.Key);
                }
            }
        }

        static string Find(string path)
        {
            if (Path.IsPathRooted(path)) return path;
            foreach (string start in new[] { Folder, Directory.GetCurrentDirectory() })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string p = Path.Combine(d.FullName, path);
                    if (File.Exists(p) || Directory.Exists(p)) return p;
                }
            return null;
        }

        class Stopper : IDisposable
        {
            Action _stop;
            public Stopper(Action stop) { _stop = stop; }
            public void Dispose() { if (_stop != null) _stop(); _stop = null; }
        }
    }

    static class Program
    {
        static int Main()
        {
            string url = ConfigurationManager.AppSettings["Url"];
            using (Server.Start(url))
            {
                Console.WriteLine("CRM server at " + url + " (type quit to stop); trace files: " + Path.Combine(Server.InstallDir, "Trace"));
                for (string line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine()) { }
            }
            return 0;
        }
    }
}
