// Stands in for Silverlight's System.Windows.Application (startup, root visual, XAML and resources
// of the application's assemblies) and System.Windows.Resources.StreamResourceInfo.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Resources;

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream, string contentType) { Stream = stream; ContentType = contentType; }
        public Stream Stream { get; private set; }
        public string ContentType { get; private set; }
    }
}

namespace System.Windows
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs { }

    public class Application
    {
        UIElement rootVisual;

        public Application() { Current = this; }

        public static Application Current { get; private set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        public event StartupEventHandler Startup;

        /// <summary>The page's content; set once, at startup.</summary>
        public UIElement RootVisual
        {
            get { return rootVisual; }
            set
            {
                if (rootVisual != null) throw new InvalidOperationException("RootVisual is already set.");
                rootVisual = value;
                var fe = value as FrameworkElement;
                if (fe != null) fe.Dispatcher.BeginInvoke(() => fe.RaiseLoaded());
            }
        }

        internal void RaiseStartup() { if (Startup != null) Startup(this, new StartupEventArgs()); }

        /// <summary>
        /// Only prints the exception; this stub raises no Application.UnhandledException event,
        /// which Silverlight's Application offers.
        /// </summary>
        internal static void ReportUnhandled(Exception ex) { Console.Error.WriteLine("Unhandled exception: " + ex); }

        /// <summary>Builds the XAML at resourceLocator ("/Assembly;component/path") onto component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Assembly asm;
            var info = Find(resourceLocator, out asm);
            if (info == null) throw new ArgumentException("No XAML resource " + resourceLocator);
            using (var s = info.Stream) new XamlLoader(asm).Load(component, s, resourceLocator.OriginalString);
        }

        /// <summary>A resource embedded by the XAML build step, or null.</summary>
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            Assembly asm;
            return Find(uriResource, out asm);
        }

        static StreamResourceInfo Find(Uri uri, out Assembly asm)
        {
            string s = uri.OriginalString.TrimStart('/');
            int i = s.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            asm = null;
            if (i < 0) return null;
            asm = XamlLoader.LoadAssembly(s.Substring(0, i));
            string path = s.Substring(i + ";component/".Length);
            string name = asm == null ? null : asm.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, path, StringComparison.OrdinalIgnoreCase));
            if (name == null) return null;
            return new StreamResourceInfo(asm.GetManifestResourceStream(name), path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase) ? "application/xaml+xml" : "application/octet-stream");
        }
    }
}
