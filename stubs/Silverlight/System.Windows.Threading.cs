// Stand-in for the Silverlight plug-in's dispatcher: one UI thread that runs what is queued. See README.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        internal Dispatcher()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void BeginInvoke(Action action)
        {
            queue.Add(action);
        }

        /// <summary>
        /// Runs the action on the UI thread and waits until it has run.
        /// </summary>
        internal void Invoke(Action action)
        {
            var done = new ManualResetEventSlim();
            BeginInvoke(delegate
            {
                try
                {
                    action();
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
        }

        private void Run()
        {
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    // As in the plug-in: the application's UnhandledException sees it first.
                    if (!Application.Current.RaiseUnhandledException(exception))
                    {
                        throw;
                    }
                }
            }
        }
    }
}
