// Stand-in for the Silverlight plug-in's System.Windows types that SilverlightClient calls;
// no registry serves the plug-in. See README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        private static readonly XNamespace XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static Application Current { get; private set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public Application()
        {
            Current = this;
        }

        /// <summary>
        /// Reads the .xaml that resourceLocator ("/Assembly;component/Path.xaml") names, embedded in
        /// the component's assembly, and creates each element that has an x:Name, so that the
        /// component's FindName returns it.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string location = resourceLocator.OriginalString;
            string path = location.Substring(location.IndexOf(";component/") + ";component/".Length);

            using (Stream xaml = component.GetType().Assembly.GetManifestResourceStream(path))
            {
                foreach (XElement element in XDocument.Load(xaml).Descendants())
                {
                    XAttribute name = element.Attribute(XamlNamespace + "Name");
                    if (name != null)
                    {
                        // Only types in this assembly's System.Windows.Controls are found, and an
                        // unknown name throws TypeLoadException. Unlike Silverlight, no properties
                        // or child elements are applied from the XAML.
                        Type type = typeof(Application).Assembly.GetType("System.Windows.Controls." + element.Name.LocalName, true);
                        ((FrameworkElement)component).names[name.Value] = Activator.CreateInstance(type);
                    }
                }
            }
        }

        internal void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void RaiseExit()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns whether a handler marked the exception Handled.
        /// </summary>
        internal bool RaiseUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs() { ExceptionObject = exception };
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        /// <summary>
        /// Unlike Silverlight, where the plug-in owns the UI thread, this dispatcher starts its own
        /// background thread when Deployment is first used.
        /// </summary>
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class UIElement
    {
        public Dispatcher Dispatcher
        {
            get { return Deployment.Current.Dispatcher; }
        }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }
}

// Only imported by SilverlightClient's files.
namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
