/*
 * Pairs a test application with a usable flag. The application is fixed at construction, while
 * code in this assembly may later change the flag.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	public class TestAppNodeDependencyInfo
	{
		public ITestApplication TestApp { get; private set; }

		public bool TestAppUsable { get; internal set; }

		internal TestAppNodeDependencyInfo(ITestApplication testApp, bool usable)
		{
			TestApp = testApp;
			TestAppUsable = usable;
		}
	}
}
