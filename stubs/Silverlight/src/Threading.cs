// Stands in for Silverlight's System.Windows.Threading: the one UI thread and its Dispatcher queue.
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace System.Windows.Threading
{
    public sealed class DispatcherOperation { }

    public sealed class Dispatcher
    {
        static Dispatcher ui;
        static readonly object gate = new object();
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        Thread thread;
        internal DateTime LastWork = DateTime.UtcNow;
        internal int Pending { get { return queue.Count; } }

        /// <summary>The UI thread's dispatcher, started on first use.</summary>
        internal static Dispatcher UI
        {
            get
            {
                lock (gate)
                {
                    if (ui == null)
                    {
                        ui = new Dispatcher();
                        // In this stub the UI thread is a background thread that starts the first
                        // time UI is read, so it never holds the process open; in Silverlight the
                        // UI thread belongs to the plug-in host.
                        ui.thread = new Thread(ui.Loop) { IsBackground = true, Name = "UI" };
                        ui.thread.Start();
                    }
                    return ui;
                }
            }
        }

        void Loop()
        {
            foreach (Action a in queue.GetConsumingEnumerable())
            {
                try { a(); }
                catch (Exception ex) when (!(ex is ThreadAbortException)) { Application.ReportUnhandled(ex); }
                LastWork = DateTime.UtcNow;
            }
        }

        internal bool CheckAccess() { return Thread.CurrentThread == thread; }

        public DispatcherOperation BeginInvoke(Action a)
        {
            queue.Add(a);
            return new DispatcherOperation();
        }

        public DispatcherOperation BeginInvoke(Delegate d, params object[] args)
        {
            return BeginInvoke(() =>
            {
                try { d.DynamicInvoke(args); }
                catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
            });
        }

        /// <summary>Runs a on the UI thread and waits for it (the host's typed commands).</summary>
        internal void Invoke(Action a)
        {
            if (CheckAccess()) { a(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() => { try { a(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
