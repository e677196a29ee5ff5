using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace ServiceContracts
{
    public class RESTUtil
    {
        public static List<T> GetList<T>(string endpoint, string uri)
        {
            return Get<List<T>>(endpoint, uri);
        }
        public static T Get<T>(string endpoint, string uri)
        {
            return XMLToObject<T>(GetRawResponse(endpoint + "/" + uri));
        }
        public static void GetListAsync<T>(string endpoint, string uri, Action<List<T>> CompleteAction)
        {
            GetAsync<List<T>>(endpoint, uri, CompleteAction);
        }
        public static void GetAsync<T>(string endpoint, string uri, Action<T> CompleteAction)
        {
            GetRawResponseAsync(endpoint + "/" + uri, response =>
            {
                CompleteAction(XMLToObject<T>(response));
            });
        }
        public static string GetRawResponse(string uri)
        {
            // Blocks the calling thread until the response callback has stored the body and
            // signalled.
            AutoResetEvent waiter = new AutoResetEvent(false);
            string result = null;
            GetRawResponseAsync(uri, response =>
            {
                result = response;
                waiter.Set();
            });
            waiter.WaitOne();
            return result;
        }

        public static void GetRawResponseAsync(string uri, Action<string> CompleteAction)
        {            
            WebRequest request = WebRequest.Create(uri);
            request.BeginGetResponse(new AsyncCallback(RespCallback), new GetRawResponseState() { Request = request,CompleteAction= CompleteAction});
        }
        static void RespCallback(IAsyncResult asynchronousResult)
        {
            GetRawResponseState state = (GetRawResponseState)asynchronousResult.AsyncState;
            // If the request fails, EndGetResponse throws here and CompleteAction is never called.
            Stream result = state.Request.EndGetResponse(asynchronousResult).GetResponseStream();
            using (StreamReader streamReader1 = new StreamReader(result))
            {
                // The callback runs on the response thread, and the stream is disposed only after
                // it returns.
                state.CompleteAction(streamReader1.ReadToEnd());
            }
        }
        private class GetRawResponseState
        {
            public WebRequest Request { get; set; }
            public Action<string> CompleteAction { get; set; }
        }
        public static T XMLToObject<T>(string XMLString)
        {
            // The namespace must match the data contract namespace of the service's XML, or no
            // elements bind.
            XmlSerializer serializer = new XmlSerializer(typeof(T),"http://schemas.datacontract.org/2004/07/ServiceContracts");
            using (MemoryStream input = new MemoryStream(UTF8Encoding.UTF8.GetBytes(XMLString)))
            {
                return (T)serializer.Deserialize(input);
            }
        }
    }
}
