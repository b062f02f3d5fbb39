/*
 * Wraps one database-backed topology object as a test application that runs in both transmission
 * directions. The constructor creates the object ID and registers a DbTopology value under it with
 * a binary and a text formatter. It marks that value as a Config object that is included in
 * save/load and reporting, then builds a DbTopologyCtrl from the registered attributed object, the
 * test setup and the work context. Callers reach the data through AttributedTopology and the logic
 * through TopologyOperation. They can also attach or detach the control's state helper to the
 * start/stop notification service.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	public class TATopology : TestApplication, ITATopology
	{
		private const string Name = "TA_Topology";
		private const string TopologyIDString = "Topology";

		readonly IDbObjectID m_topologyID;       //object to be input to the DB and saved (SAL)

		readonly DbTopologyCtrl m_ctrlTopology;  //control object to implement logic

		public TATopology(IWorkContext workContext, IDbObjectID testAppContext, IComTestSetup testSetup) :
			base(workContext, testAppContext, Name, TransmissionDirection.Both)
		{
			// Created first because RegisterObject and SetObjectCategory both key on this ID.
			m_topologyID = CreateObjectIDFor(TopologyIDString);

			//value objects to attach to DbObjectID
			RegisterObject(new AttributedDbObject(
				new DbTopology(), new DbObjectAttributes(
					m_topologyID, new DbObjectFormatterPair(new DbTopologyBinaryFormatter(new PrimitiveBinaryFormatterFactory(), m_topologyID),
														  new DbTopologyTextFormatter(new PrimitiveTextFormatterFactory())
													  ))));

			SetObjectCategory(m_topologyID,
				new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));

			// Must run after RegisterObject, because AttributedTopology looks the object up by
			// m_topologyID.
			m_ctrlTopology = //logic needs db value object, test setup object, and context for its own child objects constructs
				new DbTopologyCtrl(AttributedTopology, testSetup, workContext);

            ((ISaveAndLoadElement)this).IsImmediateUpdate = true;
		}

		#region ITATopology Members

		IDbObjectID ITATopology.TopologyID
		{
			get { return m_topologyID; }
		}

		public IDbTopologyCtrl TopologyOperation
		{
			get { return m_ctrlTopology; }
		}

		public IAttributedDbObject AttributedTopology
		{
			// Looked up on each access rather than cached in a field.
			get { return GetAttributedObject(m_topologyID); }
		}

		public void RegisterForStartStopNotification()
		{
		    // The registrar is resolved from the work context's services on every call. Register
		    // and unregister pass the same StateControlHelper instance, so the two calls match.
		    var startStopRegistrar = WorkContext.Services.GetService<IStartStopNotificationRegistrer>();
			startStopRegistrar.RegisterForNotification(m_ctrlTopology.StateControlHelper);
		}

		public void UnregisterForStartStopNotification()
		{
		    var startStopRegistrar = WorkContext.Services.GetService<IStartStopNotificationRegistrer>();
			startStopRegistrar.UnregisterForNotification(m_ctrlTopology.StateControlHelper);
		}

		#endregion
	}
}
