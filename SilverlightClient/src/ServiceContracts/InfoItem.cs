/*
 * Carries one item of the service's list, an integer id and a description, in a fixed member
 * order.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;

namespace ServiceContracts
{
    /// <summary>
    /// This is the same namespace that RESTUtil.XMLToObject gives its XmlSerializer as the default.
    /// </summary>
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/ServiceContracts")]
    [DataContract]
    public class InfoItem
    {
        [DataMember(Order = 1)]
        public int Id { get; set; }

        [DataMember(Order = 2)]
        public String Description { get; set; }
    }
}
