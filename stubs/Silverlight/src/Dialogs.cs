// Stands in for Silverlight's ChildWindow and the file dialogs (System.Windows.Controls): the window
// is printed, and the dialogs ask for a path on the console (an empty line cancels).
using System.Collections.Generic;
using System.IO;

namespace System.Windows.Controls
{
    public class ChildWindow : ContentControl
    {
        bool? dialogResult;
        internal static readonly List<ChildWindow> Open = new List<ChildWindow>();

        public object Title { get; set; }
        public bool HasCloseButton { get; set; } = true;

        /// <summary>Setting it closes the window.</summary>
        public bool? DialogResult { get { return dialogResult; } set { dialogResult = value; Close(); } }

        public void Show()
        {
            lock (Open) { if (Open.Contains(this)) return; Open.Add(this); }
            Console.Out.Write(Silverlight.Hosting.ViewPrinter.Window(this));
            Console.Out.Flush();
        }

        public void Close()
        {
            lock (Open) Open.Remove(this);
        }
    }

    public abstract class FileDialog
    {
        public string Filter { get; set; }
        public int FilterIndex { get; set; } = 1;
        internal string Path;

        /// <summary>Asks for a path on the console; an empty line (or none) cancels.</summary>
        internal bool? Ask(string prompt)
        {
            Console.Out.Write(prompt + " ");
            Console.Out.Flush();
            string line = Console.In.ReadLine();
            if (line != null && Console.IsInputRedirected) Console.Out.WriteLine();
            if (string.IsNullOrWhiteSpace(line)) return false;
            Path = System.IO.Path.GetFullPath(line.Trim());
            return true;
        }
    }

    public sealed class OpenFileDialog : FileDialog
    {
        public FileInfo File { get { return Path == null ? null : new FileInfo(Path); } }
        public bool? ShowDialog() { return Ask("Open file path:"); }
    }

    public sealed class SaveFileDialog : FileDialog
    {
        public string DefaultExt { get; set; }
        public string SafeFileName { get { return Path == null ? "" : System.IO.Path.GetFileName(Path); } }

        public bool? ShowDialog()
        {
            bool? ok = Ask("Save file path:");
            if (ok == true && !string.IsNullOrEmpty(DefaultExt) && !System.IO.Path.HasExtension(Path)) Path += "." + DefaultExt.TrimStart('.');
            return ok;
        }

        public Stream OpenFile() { return System.IO.File.Create(Path); }
    }
}
