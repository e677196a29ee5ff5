/*
 * Record returned by GetComplexData. Its XmlRoot uses the data contract namespace, so RESTUtil's
 * XmlSerializer can read service responses.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ServiceContracts
{
    [DataContract]
    [XmlRoot(Namespace="http://schemas.datacontract.org/2004/07/ServiceContracts")]
    public class InfoItem
    {
        [DataMember(Order = 1)]
        public int Id { get; set; }

        [DataMember(Order = 2)]
        public string Description { get; set; }
    }
}
