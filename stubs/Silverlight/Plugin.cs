// Stand-in for the Silverlight plug-in itself: starts the application in place of a browser. See README.
using System;
using System.Windows;

namespace SilverlightPlugin
{
    public static class Plugin
    {
        public static void Main()
        {
            var app = new SilverlightClient.App();
            Start(app);
            Console.ReadLine();
            Deployment.Current.Dispatcher.Invoke(app.RaiseExit);
        }

        /// <summary>
        /// Raises Startup, then Loaded on the root visual that Startup set, on the UI thread.
        /// </summary>
        public static void Start(Application app)
        {
            Deployment.Current.Dispatcher.Invoke(delegate
            {
                app.RaiseStartup();
                ((FrameworkElement)app.RootVisual).RaiseLoaded();
            });
        }
    }
}
