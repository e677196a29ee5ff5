/*
 * Wraps each test in NetTCPServiceClientFixture's NetTcp host and channel, and checks that GetData
 * echoes its argument.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Test
{
	[TestClass]
	public class StandardServiceTest : NetTCPServiceClientFixture
	{
		[TestInitialize]
		public override void Initialize()
		{
			base.Initialize();
		}

		[TestCleanup]
		public override void Cleanup()
		{
			base.Cleanup();
		}

		[TestMethod]
		public void CanCallService()
		{
			Assert.AreEqual("You entered: 42", client.GetData(42));
		}
	}
}
