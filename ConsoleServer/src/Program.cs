/*
 * Hosts Service1 as the IService1 contract over plain HTTP at a local address, serving requests
 * until a console key is pressed and then closing the host.
 */
using System;
using System.ServiceModel.Web;
using ServiceContracts;
using WCFService;
using System.ServiceModel;

namespace ConsoleServer
{
    class Program
    {
        static void Main(string[] args)
        {
            RunStandAlone("http://localhost:2890");
        }

        public static void RunStandAlone(string endPoint)
        {
            var host = new WebServiceHost(typeof(Service1));
            host.AddServiceEndpoint(typeof(IService1), new WebHttpBinding(), endPoint);
            host.Open();
            Console.WriteLine("Server running, hit a key to stop");
            // Blocks here while the opened host keeps answering requests; any key press lets
            // shutdown proceed.
            Console.ReadKey();
            Console.WriteLine("Shutting down...");
            host.Close();
            Console.WriteLine("Shut down");
        }
    }
}
