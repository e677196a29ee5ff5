/*
 * Implements IService1's operations: a string echo, a fixed list of InfoItems, and the Silverlight
 * and Flash cross-domain policy documents. The policy documents are sent as UTF-8 XML streams.
 */
using System.Collections.Generic;
using System.IO;
using System.ServiceModel.Web;
using System.Text;
using ServiceContracts;

namespace WCFService
{
    public class Service1 : IService1
    {
        public string GetData(int value)
        {
            // For example, GetData(7) returns "You entered: 7".
            return "You entered: " + value;
        }

        public List<InfoItem> GetComplexData()
        {
            var items = new List<InfoItem>();
            // Ids run from 1 to 5, giving five items from "Number 1" to "Number 5".
            for (int id = 1; id <= 5; id++)
            {
                items.Add(new InfoItem() { Id = id, Description = "Number " + id });
            }
            return items;
        }

        public Stream GetSilverlightPolicy()
        {
            // Admits requests with any headers from any domain to every path under the root.
            return PolicyStream(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<access-policy><cross-domain-access><policy>" +
                    "<allow-from http-request-headers=\"*\"><domain uri=\"*\"/></allow-from>" +
                    "<grant-to><resource path=\"/\" include-subpaths=\"true\"/></grant-to>" +
                "</policy></cross-domain-access></access-policy>");
        }

        public Stream GetFlashPolicy()
        {
            return PolicyStream(
                "<?xml version=\"1.0\"?>" +
                "<cross-domain-policy><allow-access-from domain=\"*\"/></cross-domain-policy>");
        }

        private static Stream PolicyStream(string policy)
        {
            // WebOperationContext.Current exists only while a request is served, so this must be
            // called from inside an operation.
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/xml";
            return new MemoryStream(Encoding.UTF8.GetBytes(policy));
        }
    }
}
