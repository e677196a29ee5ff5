/*
 * Hosts the service under test over plain HTTP on a background thread and checks its raw and typed
 * responses. Initialize starts the host thread and blocks until the host is open. Cleanup signals
 * that thread to close the host and waits for it to end. Two AutoResetEvents carry this handshake,
 * and the TestInitialize and TestCleanup overrides wrap every test in it. Tests build request URLs
 * from endPoint and send them through RESTUtil.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using System;
using ServiceContracts;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using WCFService;

namespace Test
{
	public class WCFRESTServiceClientFixture
	{
		#region Variables

		/// <summary>
		/// Set by Cleanup and awaited by the host thread, so the host stays open until this is
		/// signalled.
		/// </summary>
		private AutoResetEvent stopFlag = new AutoResetEvent(false);
		/// <summary>
		/// Set by the host thread once Open returns, so no test sends a request before the endpoint
		/// is listening.
		/// </summary>
		private AutoResetEvent startedFlag = new AutoResetEvent(false);
		/// <summary>
		/// Base address of the host; tests append paths such as /test/?value=47 or /infoitem.
		/// </summary>
		protected string endPoint = "http://localhost:5843";
		private Thread serviceThread = null;
		protected IService1 client = null;

		#endregion

		#region Helpers

		//
		// This method runs in the service thread
		private void RunService()
		{
			// Create signals for cross-thread thingies
			stopFlag.Reset();
			startedFlag.Reset();

			// Create a host for the service under test
			WebServiceHost host = new WebServiceHost(typeof(Service1));
			// WebServiceHost with WebHttpBinding exposes the contract's operations as plain HTTP
			// requests, which is what lets the tests call it by URL.
			host.AddServiceEndpoint(typeof(IService1), new WebHttpBinding(), endPoint);
			host.Open();

			Console.WriteLine("SERVER - Running...");

			// Ok, tell the main test thread it can keep truckin'
			startedFlag.Set();
			// Parks this thread with the host open until Cleanup sets stopFlag.
			stopFlag.WaitOne();

			Console.WriteLine("SERVER - Shutting down...");

			// Shut down
			host.Close();

			Console.WriteLine("SERVER - Shut down");
		}

		#endregion
		#region Internals

		//
		// This method could also be a test fixture
		public virtual void Initialize()
		{
			// Call service in worker thread
			// If the thread is not marked as background, the test runner
			// will hang as soon as wcf is done.
			serviceThread = new Thread(RunService);
			serviceThread.IsBackground = true;
			serviceThread.Start();
			// Returns only after the host thread has opened the host.
			startedFlag.WaitOne();
		}

		//
		// This method would also be a test fixture
		public virtual void Cleanup()
		{
			// This notifies the service to shut down
			stopFlag.Set();
			// Join waits for host.Close to return, so the next test's Initialize opens its host on
			// the same address only after this one is closed.
			if (serviceThread != null)
                serviceThread.Join();
		}

		#endregion
	}

	[TestClass]
	public class RESTServiceTest : WCFRESTServiceClientFixture
	{
		[TestInitialize]
		public override void Initialize()
		{
			base.Initialize();
		}

		[TestCleanup]
		public override void Cleanup()
		{
			base.Cleanup();
		}

		[TestMethod]
		public void CanCallService()
		{
			// Expects the query value echoed back inside a serialized string element.
			string s = RESTUtil.GetRawResponse(endPoint + "/test/?value=47");
			Assert.AreEqual("<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">You entered: 47</string>", s);
		}

		[TestMethod]
		public void GetRawResponseThrowsOnErrorStatus()
		{
			// An unknown path should come back as 404, which GetRawResponse surfaces as a
			// WebException carrying the response.
			var error = Assert.ThrowsExactly<WebException>(() => RESTUtil.GetRawResponse(endPoint + "/nothing"));
			Assert.AreEqual(HttpStatusCode.NotFound, ((HttpWebResponse)error.Response).StatusCode);
		}

		[TestMethod]
		public void CanGetComplexDataRaw()
		{
			string s = RESTUtil.GetRawResponse(endPoint + "/infoitem");

			// Exact string match: five InfoItem elements with Ids 1 to 5 in order; any added
			// whitespace or reordering fails it.
			Assert.AreEqual(
				"<ArrayOfInfoItem xmlns=\"http://schemas.datacontract.org/2004/07/ServiceContracts\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">" +
					"<InfoItem>" +
						"<Id>" +
							"1" +
						"</Id>" +
						"<Description>" +
							"Number 1" +
						"</Description>" +
					"</InfoItem>" +
					"<InfoItem>" +
						"<Id>" +
							"2" +
						"</Id>" +
						"<Description>" +
							"Number 2" +
						"</Description>" +
					"</InfoItem><InfoItem>" +
						"<Id>" +
							"3" +
						"</Id>" +
						"<Description>" +
							"Number 3" +
						"</Description>" +
					"</InfoItem>" +
					"<InfoItem><Id>" +
							"4" +
						"</Id>" +
						"<Description>" +
							"Number 4" +
						"</Description></InfoItem>" +
					"<InfoItem>" +
						"<Id>" +
							"5" +
						"</Id>" +
						"<Description>" +
							"Number 5" +
						"</Description>" +
					"</InfoItem>" +
				"</ArrayOfInfoItem>",
			s);
		}

		[TestMethod]
		public void CanGetComplexDataTyped()
		{
			// Same resource as above, deserialized into objects; only the count is checked.
			List<InfoItem> list = RESTUtil.GetList<InfoItem>(endPoint, "infoitem");
			Assert.AreEqual(5, list.Count);
		}

		[TestMethod]
		public void CanGetPolicyFiles()
		{
			var silverlight = new XmlDocument();
			silverlight.LoadXml(RESTUtil.GetRawResponse(endPoint + "/clientaccesspolicy.xml"));
			// Silverlight policy must let every domain and header reach / and all its subpaths.
			var policy = silverlight.SelectSingleNode("/access-policy/cross-domain-access/policy");
			Assert.AreEqual("*", policy.SelectSingleNode("allow-from[@http-request-headers='*']/domain/@uri").Value);
			Assert.AreEqual("true", policy.SelectSingleNode("grant-to/resource[@path='/']/@include-subpaths").Value);

			var flash = new XmlDocument();
			// Flash policy must allow any domain.
			flash.LoadXml(RESTUtil.GetRawResponse(endPoint + "/crossdomain.xml"));
			Assert.AreEqual("*", flash.SelectSingleNode("/cross-domain-policy/allow-access-from/@domain").Value);
		}
	}
}
