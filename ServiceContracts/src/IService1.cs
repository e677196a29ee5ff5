/*
 * Declares the WCF contract that the service exposes over HTTP GET. It has an operation that takes
 * an integer, one that returns InfoItem records, and two cross-domain policy files at the site
 * root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace ServiceContracts
{
    [ServiceContract]
    public interface IService1
    {
        [WebGet(UriTemplate = IService1Uri.GetData)]
        [OperationContract]
        string GetData(int value);

        [WebGet(UriTemplate = IService1Uri.GetComplexData)]
        [OperationContract]
        List<InfoItem> GetComplexData();

        [OperationContract]
        [WebGet(UriTemplate = "/clientaccesspolicy.xml")]
        System.IO.Stream GetSilverlightPolicy();

        [WebGet(UriTemplate = "/crossdomain.xml")]
        [OperationContract]
        Stream GetFlashPolicy();
    }

    /// <summary>
    /// This is meant to be helper class so we can store our URI routing
    /// </summary>
    public static class IService1Uri
    {
        /// <summary>
        /// {value} binds by name to the GetData parameter, so test/?value=5 invokes GetData(5).
        /// </summary>
        public const string GetData = "test/?value={value}";
        public const string GetComplexData = "infoitem";
    }
}
