/*
 * Creates and holds the test timer controller for this feature. Initialization builds it with no
 * persistence from the object named by m_dbTestTimerName, uninitialization drops it, and
 * DbTestTimerID looks up the object ID under that same name.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Client.Framework;
	using Ralsanex.Protocol.Client.Framework.Types;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	internal sealed class TestCaseHandlerModelContainer : ApplicationCoreModelContainer, ITestCaseHandlerModelContainer
	{
		/// <summary>
		/// One name keys both the created controller's object and the ID lookup, so the two always
		/// refer to the same object.
		/// </summary>
		const string m_dbTestTimerName = "DbTestTimer";

		public TestCaseHandlerModelContainer()
		{
		}

		public TestCaseHandlerModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory processorFactory)
			: base(organizationID, processorFactory)
		{
		}

		protected override void OnModelContainerInitialize()
		{
			TestTimerCtrl = CreateDbObjectController<IDbTestTimerCtrl, IDbTestTimer, DbTestTimer>(m_dbTestTimerName, DbObjectPersistencyDescription.None, "TestTimerCtrl");
		}

		protected override void OnModelContainerUninitialize()
		{
			TestTimerCtrl = null;
		}

		public IDbObjectID DbTestTimerID
		{
			get { return GetObjectID(m_dbTestTimerName); }
		}

		public IDbTestTimerCtrl TestTimerCtrl { get; private set; }
	}
}
