/*
 * Fetches text over HTTP and deserializes the XML into typed objects. Get joins the endpoint and
 * the relative URI, blocks in GetRawResponse, then passes the body to XMLToObject. GetRawResponse
 * wraps GetRawResponseAsync, whose callback reads the whole body into CompleteAction or passes an
 * exception to ErrorAction. GetRawResponseState carries the request and both callbacks across that
 * asynchronous boundary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ServiceContracts
{
    public class RESTUtil
    {
        public static List<T> GetList<T>(string endpoint, string uri)
        {
            // For example, GetList<InfoItem>(endpoint, IService1Uri.GetComplexData) reads the
            // service's list response.
            return Get<List<T>>(endpoint, uri);
        }
        public static T Get<T>(string endpoint, string uri)
        {
            return XMLToObject<T>(GetRawResponse(endpoint + "/" + uri));
        }
        public static string GetRawResponse(string uri)
        {
            AutoResetEvent waiter = new AutoResetEvent(false);
            string result = null;
            Exception error = null;

            // Turns the asynchronous request into a blocking call by signalling the waiter once
            // the body is read or the request has failed.
            GetRawResponseAsync(uri, delegate (string response)
            {
                result = response;
                waiter.Set();
            }, delegate (Exception failure)
            {
                error = failure;
                waiter.Set();
            });

            // Blocks the caller until either callback runs; a failure is thrown to the caller.
            waiter.WaitOne();
            if (error != null)
                throw error;

            return result;
        }
        public static void GetRawResponseAsync(string uri, Action<string> CompleteAction, Action<Exception> ErrorAction = null)
        {
            var req = WebRequest.Create(uri);

            // The state object is the only link to RespCallback, which runs later and may run on
            // another thread. This method returns before any response arrives.
            req.BeginGetResponse(RespCallback, new GetRawResponseState() { Request = req, CompleteAction = CompleteAction, ErrorAction = ErrorAction });
        }
        private static void RespCallback(IAsyncResult asynchronousResult)
        {
            var state = (GetRawResponseState)asynchronousResult.AsyncState;

            // EndGetResponse throws here on network errors and HTTP error statuses; the failure
            // goes to ErrorAction when the caller gave one.
            try
            {
                var stream = state.Request.EndGetResponse(asynchronousResult).GetResponseStream();

                using (var reader = new StreamReader(stream))
                {
                    state.CompleteAction(reader.ReadToEnd());
                }
            }
            catch (Exception e) when (state.ErrorAction != null)
            {
                state.ErrorAction(e);
            }
        }
        private class GetRawResponseState
        {
            public WebRequest Request { get; set; }
            public Action<string> CompleteAction { get; set; }
            public Action<Exception> ErrorAction { get; set; }
        }

        public static T XMLToObject<T>(string XMLString)
        {
            // The default namespace must match InfoItem's XmlRoot namespace, or elements from the
            // service are not recognized.
            var serializer = new XmlSerializer(typeof(T), "http://schemas.datacontract.org/2004/07/ServiceContracts");

            using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(XMLString)))
            {
                // With DTDs prohibited and no resolver, a response containing a DOCTYPE throws
                // instead of expanding entities or fetching external files.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var xmlReader = XmlReader.Create(memoryStream, settings))
                {
                    return (T)serializer.Deserialize(xmlReader);
                }
            }
        }
    }
}
