/*
 * Checks that RESTUtil.XMLToObject refuses a reply that declares a DTD, reporting an
 * InvalidOperationException that wraps an XmlException.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Xml;
using ServiceContracts;

namespace Test
{
	[TestClass]
	public class RESTUtilTest
	{
		[TestMethod]
		public void XMLToObjectRefusesDtd()
		{
			string reply =
				"<!DOCTYPE InfoItem [<!ENTITY name \"Number 1\">]>" +
				"<InfoItem xmlns=\"http://schemas.datacontract.org/2004/07/ServiceContracts\">" +
					"<Id>1</Id><Description>&name;</Description>" +
				"</InfoItem>";

			// ThrowsExactly fails if a subclass of InvalidOperationException is thrown instead.
			var error = Assert.ThrowsExactly<InvalidOperationException>(() => RESTUtil.XMLToObject<InfoItem>(reply));
			Assert.IsInstanceOfType(error.InnerException, typeof(XmlException));
		}
	}
}
