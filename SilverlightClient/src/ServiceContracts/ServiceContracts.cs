/*
 * Declares the service's HTTP GET operations, and the relative URI templates that the contract
 * attributes and the client share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;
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

        /// <summary>
        /// These serve the cross-domain policy files at the site root, where Silverlight and Flash
        /// clients look for them.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/clientaccesspolicy.xml")]
        System.IO.Stream GetSilverlightPolicy();
        
        [WebGet(UriTemplate = "/crossdomain.xml")]
        [OperationContract]
        Stream GetFlashPolicy();
    }
    public static class IService1Uri
    {
        /// <summary>
        /// "{value}" binds to the parameter named value, so "test/?value=5" calls GetData(5).
        /// </summary>
        public const string GetData = "test/?value={value}";
        public const string GetComplexData = "infoitem";
    }
}
