/*
 * Starts the Silverlight application with MainPage as its root visual. Outside a debugger, it
 * turns unhandled exceptions into a JavaScript error thrown in the hosting page. It also defines
 * small attribute types that carry only the properties the contract files set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace SilverlightClient
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            // Handlers are attached before InitializeComponent, so they are in place before
            // startup runs.
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism.
            if (!System.Diagnostics.Debugger.IsAttached)
            {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // Reporting is queued on the dispatcher, so it happens after this handler returns.
                Deployment.Current.Dispatcher.BeginInvoke(delegate() { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes and CRLFs are rewritten so the text stays inside the JavaScript
                // string literal, for example He said "hi" becomes He said 'hi'.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", "\\n");

                // If reporting to the page itself fails, the exception is silently ignored.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
namespace System.Runtime.Serialization {
    /// <summary>
    /// This attribute has no members and only marks a type.
    /// </summary>
    public class DataContractAttribute : Attribute {
        public DataContractAttribute() { }
    }
    public class DataMemberAttribute : Attribute {
        /// <summary>
        /// Order is the member position that InfoItem sets for each property.
        /// </summary>
        public int Order {get;set;}
        public DataMemberAttribute() { }
    }
}
namespace System.ServiceModel.Web {
    public class WebGetAttribute : System.Attribute {
        /// <summary>
        /// The UriTemplate property receives the IService1Uri constants or literal paths.
        /// </summary>
        public string UriTemplate {get;set;}
        public WebGetAttribute() { }
    }
}
