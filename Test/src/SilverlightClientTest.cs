/*
 * Runs the Silverlight client in-process against the service address on port 2890. One test checks
 * that the grid receives the five items the service returns. The other checks that a request
 * nobody answers reaches the application's UnhandledException event.
 */
extern alias Silverlight;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Silverlight::SilverlightClient;
using Silverlight::SilverlightPlugin;
using Silverlight::System.Windows;
using Silverlight::System.Windows.Controls;

namespace Test
{
	[TestClass]
	public class SilverlightClientTest : WCFRESTServiceClientFixture
	{
		[TestInitialize]
		public override void Initialize()
		{
			// The address that MainPage calls.
			endPoint = "http://localhost:2890";
			base.Initialize();
		}

		[TestCleanup]
		public override void Cleanup()
		{
			base.Cleanup();
		}

		[TestMethod]
		public void GridShowsTheItems()
		{
			var app = new App();
			// Start waits until Startup and Loaded have run on the dispatcher thread, but the
			// reply comes later.
			Plugin.Start(app);

			var grid = (DataGrid)((FrameworkElement)app.RootVisual).FindName("dataGrid");
			// The list arrives on the UI thread after the reply.
			for (int wait = 0; wait < 100 && grid.ItemsSource == null; wait++)
			{
				Thread.Sleep(100);
			}

			// If the wait ran out, ItemsSource is still null, so items is null.
			var items = (List<Silverlight::ServiceContracts.InfoItem>)grid.ItemsSource;
			Assert.AreEqual(5, items.Count);
			Assert.AreEqual("Number 5", items[4].Description);
		}

		[TestMethod]
		public void FailureReachesUnhandledException()
		{
			// Stops the host, so nothing answers at the address.
			base.Cleanup();
			var app = new App();
			// TrySetResult keeps a second report from throwing.
			var reported = new TaskCompletionSource<System.Exception>();
			app.UnhandledException += (sender, e) => reported.TrySetResult(e.ExceptionObject);
			Plugin.Start(app);

			// Wait returns false after ten seconds without a report, which fails the test.
			Assert.IsTrue(reported.Task.Wait(10000));
			Assert.IsInstanceOfType(reported.Task.Result, typeof(WebException));
		}
	}
}
