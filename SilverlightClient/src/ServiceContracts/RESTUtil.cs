/*
 * Fetches a URL over HTTP GET and turns the XML body into objects with XmlSerializer, either by
 * blocking or through callbacks. Every public path ends in GetRawResponseAsync, which starts the
 * request and hands a state object to RespCallback. RespCallback reads the body and passes it to
 * the caller's action. The blocking variants wait on an event that those callbacks signal.
 */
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
        public static void GetListAsync<T>(string endpoint, string uri, Action<List<T>> CompleteAction, Action<Exception> ErrorAction = null)
        {
            GetAsync<List<T>>(endpoint, uri, CompleteAction, ErrorAction);
        }
        public static void GetAsync<T>(string endpoint, string uri, Action<T> CompleteAction, Action<Exception> ErrorAction = null)
        {
            // Deserialization runs inside RespCallback's try block, so a malformed body reaches
            // ErrorAction like a network failure does.
            GetRawResponseAsync(endpoint + "/" + uri, response =>
            {
                CompleteAction(XMLToObject<T>(response));
            }, ErrorAction);
        }
        public static string GetRawResponse(string uri)
        {
            // Blocks the calling thread until the response callback has stored the body or the
            // failure and signalled; a failure is thrown to the caller.
            AutoResetEvent waiter = new AutoResetEvent(false);
            string result = null;
            Exception error = null;
            // An error action is always given here, so RespCallback's filter always catches, and
            // the waiting thread is signalled on success and on failure.
            GetRawResponseAsync(uri, response =>
            {
                result = response;
                waiter.Set();
            }, failure =>
            {
                error = failure;
                waiter.Set();
            });
            waiter.WaitOne();
            if (error != null)
                throw error;
            return result;
        }

        public static void GetRawResponseAsync(string uri, Action<string> CompleteAction, Action<Exception> ErrorAction = null)
        {            
            WebRequest request = WebRequest.Create(uri);
            // The request travels with the callbacks in the state object, because EndGetResponse
            // must be called on the same WebRequest.
            request.BeginGetResponse(RespCallback, new GetRawResponseState() { Request = request,CompleteAction= CompleteAction,ErrorAction= ErrorAction});
        }
        /// <summary>
        /// Runs on whichever thread completes the request, not the caller's, so callbacks must
        /// marshal any UI work themselves.
        /// </summary>
        static void RespCallback(IAsyncResult asynchronousResult)
        {
            GetRawResponseState state = (GetRawResponseState)asynchronousResult.AsyncState;
            // If the request fails, EndGetResponse throws here and the failure goes to ErrorAction
            // when the caller gave one.
            try
            {
                Stream result = state.Request.EndGetResponse(asynchronousResult).GetResponseStream();
                // Disposing the reader also closes the response stream it wraps.
                using (StreamReader streamReader = new StreamReader(result))
                {
                    // This call sits inside the try block, so an exception thrown by
                    // CompleteAction itself is also passed to ErrorAction.
                    state.CompleteAction(streamReader.ReadToEnd());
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
            // A new serializer is built for each call, with the data-contract namespace as the
            // default.
            XmlSerializer serializer = new XmlSerializer(typeof(T),"http://schemas.datacontract.org/2004/07/ServiceContracts");
            using (MemoryStream input = new MemoryStream(UTF8Encoding.UTF8.GetBytes(XMLString)))
            {
                return (T)serializer.Deserialize(input);
            }
        }
    }
}
