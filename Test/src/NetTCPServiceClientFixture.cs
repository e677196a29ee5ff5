using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.ServiceModel;
using ServiceContracts;
using System.Threading;
using WCFService;

namespace Test
{
	/// <summary>
	/// Test base that hosts Service1 over NetTcpBinding on its own thread and hands subclasses a
	/// channel in client.
	/// </summary>
	public class NetTCPServiceClientFixture
	{
		#region Variables

		private AutoResetEvent stopFlag = new AutoResetEvent(false);
		private AutoResetEvent startedFlag = new AutoResetEvent(false);
		private string endPoint = "net.tcp://localhost:7639";
		protected IService1 client = null;
		private ChannelFactory<IService1> chanFac = null;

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
			ServiceHost host = new ServiceHost(typeof(Service1));
			host.AddServiceEndpoint(typeof(IService1), new NetTcpBinding(), endPoint);
			host.Open();

			Console.WriteLine("SERVER - Running...");

			// Ok, tell the main test thread it can keep truckin'
			startedFlag.Set();
			// Keeps the host open on this thread until Cleanup sets stopFlag; the thread is
			// blocked here for the whole test.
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
			new Thread(RunService).Start();
			// Blocks until host.Open has returned, so the channel below never targets a port
			// nobody is listening on yet.
			startedFlag.WaitOne();

			// Now open a channel to that crazy service
			chanFac = new ChannelFactory<IService1>(new NetTcpBinding(), endPoint);
			// The channel must use the same binding type and address as the host endpoint, or the
			// call fails.
			client = chanFac.CreateChannel();
		}

		//
		// This method would be a test fixture also
		public virtual void Cleanup()
		{
			// Close the client (would be a using normally)
			((ICommunicationObject)client).Close();
			chanFac.Close();

			// This notifies the service to shut down
			stopFlag.Set();
		}

		#endregion
	}
}
