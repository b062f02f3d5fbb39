/*
 * Wraps the COM ITestConfiguration of a test, forwarding its properties and many methods straight
 * to it. Returned COM lists and tree nodes are wrapped in new managed objects on each call. It
 * adds four events whose handler lists share one lock, plus internal helpers that raise the event
 * to, or unsubscribe, a given handler. Test state moves in two forms: raw data-model bytes, and an
 * XML string in which SerializeToXmlString nests those bytes under DOCUMENT/Instruments and the
 * string overload of RestoreFromDataModel takes them back out. TestMode is computed from, and
 * written as, the three COM settings TestMode2, CoupledStatus and ThroughModeStatus.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument;

using System.Runtime.Remoting.Lifetime;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public class TestConfiguration : BaseConfiguration, ITestConfiguration
	{
		/// <summary>
		/// Target of every forwarded call; nothing is cached, so each property get is a fresh COM
		/// call.
		/// </summary>
		private readonly ITestConfiguration comObject;

		private NodeEventHandler nodeAdded;
		private NodeChangedEventHandler nodeChanged;
		private NodeEventHandler nodeRemoved;
		private RestoreFromDataModelEventHandler dataModelRestored;
		/// <summary>
		/// Shared by the add and remove accessors of all four events, so concurrent subscribe and
		/// unsubscribe calls cannot lose an update to a handler list.
		/// </summary>
		private object syncRoot = new object();

		internal TestConfiguration(object comObject) : base(((ITestConfiguration)comObject))
    {
      this.comObject = (ITestConfiguration)comObject;
    }

		internal TestConfiguration(ITestConfiguration comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		~TestConfiguration()
		{
		}

				
		public static TestConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
      TestConfiguration el = factoryProvider.InterfaceFactory.GetTestConfiguration() as TestConfiguration;
			return BaseObject.WrapBaseObjectInEventProxy<TestConfiguration>(el, factoryProvider.InterfaceFactory.Instrument);
		}


		public static TestConfiguration GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
      TestConfiguration el = factoryProvider.InterfaceFactory.GetTestConfiguration(testNumber) as TestConfiguration;
			return BaseObject.WrapBaseObjectInEventProxy<TestConfiguration>(el, factoryProvider.InterfaceFactory.Instrument);
		}

		public event NodeEventHandler NodeAdded
		{
			add
			{
				lock (syncRoot) { nodeAdded += value; }
			}
			remove
			{
				lock (syncRoot) { nodeAdded -= value; }
			}
		}
		protected virtual void OnNodeAdded(NodeEventArgs e)
		{
			// Copies the delegate to a local first, so a handler removed on another thread between
			// the null check and the call cannot leave the call invoking null.
			NodeEventHandler handler = nodeAdded;
			if (handler != null) { handler(this, e); }
		}
		/// <summary>
		/// Raises the event to one given handler with this object as sender. If args[0] is not a
		/// NodeEventArgs, or del is another delegate type, the cast throws InvalidCastException.
		/// </summary>
		internal void nodeAddedInvocation(Delegate del, object[] args)
		{
			NodeEventHandler event_nodeAdded = (NodeEventHandler)del;
			event_nodeAdded(this, (NodeEventArgs)args[0]);
		}
		/// <summary>
		/// Unsubscribes the given handler through the locked remove accessor, so it gets no further
		/// NodeAdded calls.
		/// </summary>
		internal void onNodeAddedInvocationError(Delegate del)
		{
			this.NodeAdded -= (NodeEventHandler)del;
		}
		
		public event NodeChangedEventHandler NodeChanged
		{
			add
			{
				lock (syncRoot) { nodeChanged += value; }
			}
			remove
			{
				lock (syncRoot) { nodeChanged -= value; }
			}
		}
		protected virtual void OnNodeChanged(NodeChangedEventArgs e)
		{
			if (nodeChanged != null) { nodeChanged(this, e); }
		}
		/// <summary>
		/// Same pattern as nodeAddedInvocation, except that args[0] is cast to
		/// NodeChangedEventArgs.
		/// </summary>
		internal void nodeChangedInvocation(Delegate del, object[] args)
		{
			NodeChangedEventHandler event_nodeChanged = (NodeChangedEventHandler)del;
			event_nodeChanged(this, (NodeChangedEventArgs)args[0]);
		}
		internal void onNodeChangedInvocationError(Delegate del)
		{
			this.NodeChanged -= (NodeChangedEventHandler)del;
		}
				
		public event NodeEventHandler NodeRemoved
		{
			add
			{
				lock (syncRoot) { nodeRemoved += value; }
			}
			remove
			{
				lock (syncRoot) { nodeRemoved -= value; }
			}
		}
		protected virtual void OnNodeRemoved(NodeEventArgs e)
		{
			if (nodeRemoved != null) { nodeRemoved(this, e); }
		}
		internal void nodeRemovedInvocation(Delegate del, object[] args)
		{
			NodeEventHandler event_nodeRemoved = (NodeEventHandler)del;
			event_nodeRemoved(this, (NodeEventArgs)args[0]);
		}
		internal void onNodeRemovedInvocationError(Delegate del)
		{
			this.NodeRemoved -= (NodeEventHandler)del;
		}

    public event RestoreFromDataModelEventHandler DataModelRestored
    {
      add { lock (syncRoot) { dataModelRestored += value; } }
      remove { lock (syncRoot) { dataModelRestored -= value; } }
    }
		protected virtual void OnDataModelRestored(RestoreFromDataModelEventArgs e)
		{
			if (dataModelRestored != null) { dataModelRestored(this, e); }
		}
		internal void dataModelRestoredInvocation(Delegate del, object[] args)
		{
			RestoreFromDataModelEventHandler event_dataModelRestored = (RestoreFromDataModelEventHandler)del;
			event_dataModelRestored(this, (RestoreFromDataModelEventArgs)args[0]);
		}
		internal void onDataModelRestoredInvocationError(Delegate del)
		{
			this.DataModelRestored -= (RestoreFromDataModelEventHandler)del;
		}
		
		
		public EClockMode ClockMode
		{
			get { return comObject.ClockMode; }
			set { comObject.ClockMode = value; }
		}

		public ComTopologyList GetAvailableTopologies()
		{
			return new TopologyList(comObject.GetAvailableTopologies());
		}

		public ETopology Topology
		{
			get { return comObject.Topology; }
			set { comObject.Topology = value; }
		}

		public ComPortIdList GetAvailablePortIds()
		{
			return new PortIdList(comObject.GetAvailablePortIds());
		}

		public EPortId PortId
		{
			get { return comObject.PortId; }
			set { comObject.PortId = value; }
		}

		public void RestoreFromDataModel(byte[] savedTest)
		{
			try
			{
				// Only COMException is caught; it is reported through Trace.Assert with its
				// message and not rethrown, while other exception types reach the caller.
				comObject.RestoreFromDataModel(savedTest);
			}
			catch (COMException e)
			{				
				Trace.Assert(false, "Failed Load Test. \n" + e.Message);
			}
		}

		private delegate void RestoreFromDataModelDelegate(byte[] savedTest);
		/// <summary>
		/// Like the public byte overload, but catches every Exception type, not only COMException,
		/// before reporting it through Trace.Assert.
		/// </summary>
		private void RestoreFromDataModelThreadFunc(byte[] savedTest)
		{
			try
			{
				comObject.RestoreFromDataModel(savedTest);
			}
			catch (Exception e)
			{
				string errorInfo = "Operation failed due to the following reason: " + e.Message;
				Trace.Assert(false, errorInfo);
			}
		}

		public void RestoreFromDataModel(string savedTest)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, the parser does not fetch external DTDs or entities that the input
			// references.
			doc.XmlResolver = null;
			doc.LoadXml(savedTest);
			// Expects the layout that SerializeToXmlString writes; if DOCUMENT/Instruments is
			// absent, SelectSingleNode returns null and the next line throws
			// NullReferenceException.
			XmlNode savedInstructions = doc.SelectSingleNode("DOCUMENT/Instruments");
			// An empty Instruments element restores nothing; for example,
			// "<DOCUMENT><Instruments/></DOCUMENT>" leaves the configuration untouched.
			if (!savedInstructions.InnerXml.Equals(string.Empty))
			{                
				// Encoding.ASCII replaces each non-ASCII character with '?' before the bytes reach
				// the COM object.
				this.RestoreFromDataModel(Encoding.ASCII.GetBytes(savedInstructions.InnerXml));
			}
		}

		public ComTestTreeNodeConfiguration RootTestTreeNode
		{
			// Each read builds a new wrapper around the COM root node, so two reads give different
			// objects.
			get { return new TestTreeNodeConfiguration(comObject.RootTestTreeNode); }
		}

		public ComTestTreeNodeConfiguration RootTestTreeNodeClone
		{
			get { return new QueryTestTreeNodeConfiguration(comObject.RootTestTreeNode, false); }
		}

		public void Mount()
		{
			TestConfigurationActionDelegate delMountTest = mountTest;
			// BeginInvoke runs mountTest on a thread-pool thread and returns at once with no
			// callback, so the caller gets no signal that mounting finished or failed.
			delMountTest.BeginInvoke(null, null);
		}

		private delegate void TestConfigurationActionDelegate();
		private void mountTest()
		{
			try
			{
				// A COMException here is reported through Trace.Assert on the worker thread, and
				// the caller of Mount never sees it.
				comObject.Mount();
			}
			catch (COMException e)
			{
				string errorInfo = "Operation failed due to the following reason: " + e.Message;
				Trace.Assert(false, errorInfo);
			}
		}

		public byte[] GenerateReportData()
		{
			return comObject.GenerateReportData();
		}


		/// <summary>
		/// Clear and clearTest both call the COM Clear and differ only in the text passed to
		/// Trace.Assert on a COMException.
		/// </summary>
		public void Clear()
		{
			try
			{
				comObject.Clear();
			}
			catch (COMException e)
			{
				Trace.Assert(false, "Failed Clear Test. " + e.Message);
			}
		}

		public void clearTest()
		{
			try
			{
				comObject.Clear();
			}
			catch (COMException e)
			{
				string errorInfo = "Operation failed due to the following reason: " + e.Message;
				Trace.Assert(false, errorInfo);
			}
		}

		public byte[] SerializeToDataModel()
		{
			return comObject.SerializeToDataModel();
		}

		/// <summary>
		/// This member and the report, save and load members below forward their int arguments
		/// unchanged and return whatever the COM object returns, with no checking or conversion.
		/// </summary>
		public int PrepareGenerateReportTest(int pClientPart)
		{
			return comObject.PrepareGenerateReportTest(pClientPart);
		}

		public void GenerateReportTest(int pReportTest)
		{
			comObject.GenerateReportTest(pReportTest);
		}

		public int PrepareSaveTest(int memClientPartPtr)
		{
			return comObject.PrepareSaveTest(memClientPartPtr);
		}

		public void SaveTest(int memPtr)
		{
			comObject.SaveTest(memPtr);
		}

		public void GenerateReportTest2(int pReportTest, int offset, int bufferSize)
		{
			comObject.GenerateReportTest2(pReportTest, offset, bufferSize);
		}

		public void FlushReportTest()
		{
			comObject.FlushReportTest();
		}

		public int PrepareLoadTest(int memPtr)
		{
			return comObject.PrepareLoadTest(memPtr);
		}

		public void LoadTest(int memClientPartPtr)
		{
			comObject.LoadTest(memClientPartPtr);
		}

		public byte[] GetBackupDataModel()
		{
			return comObject.GetBackupDataModel();
		}

		public string SerializeToXmlString()
		{
			return SerializeToXmlString(false);
		}

		public string SerializeToXmlString(bool saveFromBackup)
		{
			// Takes the backup data model when saveFromBackup is true, otherwise a fresh
			// serialization of the current state.
			byte[] serializedArr;

			if (saveFromBackup)
			{
				serializedArr = this.GetBackupDataModel();
			}
			else
			{
				serializedArr = SerializeToDataModel();
			}

			XmlDocument emptyXmlDocument = new XmlDocument();
			// Builds the envelope <DOCUMENT><Instruments/></DOCUMENT> that the string overload of
			// RestoreFromDataModel looks for.
			XmlNode saveStateNode = emptyXmlDocument.AppendChild(
                emptyXmlDocument.CreateElement("DOCUMENT"));
			XmlNode instrumentNode = saveStateNode.AppendChild(
                emptyXmlDocument.CreateElement("Instruments"));

			XmlDocument otherInstrumentStateXml = new XmlDocument();
			otherInstrumentStateXml.XmlResolver = null;
			// The bytes are decoded as ASCII and must form well-formed XML, or LoadXml throws
			// XmlException.
			otherInstrumentStateXml.LoadXml(new ASCIIEncoding().GetString(serializedArr,
				0, serializedArr.Length));
			// Only FirstChild is imported, with its whole subtree; for example, data
			// "<Test><A/></Test>" yields "<DOCUMENT><Instruments><Test><A
			// /></Test></Instruments></DOCUMENT>".
			instrumentNode.AppendChild(
				emptyXmlDocument.ImportNode(otherInstrumentStateXml.FirstChild, true));

			return emptyXmlDocument.OuterXml;
		}

		public ComClockModeList GetAvailableClockModes()
		{
			return new ClockModeList(comObject.GetAvailableClockModes());
		}

		public ComTestModeList GetAvailableTestModes()
		{
			return new TestModeList(comObject.GetAvailableTestModes());
		}

		public ETestMode2 TestMode2
		{
			get
			{
				return comObject.TestMode2;
			}
			set
			{
				comObject.TestMode2 = value;
			}
		}

		public ETestMode TestMode
		{
			get
			{
				// Falls back to TestModeCoupled for any TestMode2 value that none of the branches
				// below matches.
				ETestMode ret = ETestMode.TestModeCoupled;

				ETestMode2 testMode = TestMode2;
				bool coupledStatus = CoupledStatus;
				bool throughModeStatus = ThroughModeStatus;

				// Under TestModeNormal the two flags pick the mode: coupled without through mode
				// gives Coupled, and both flags set gives ThroughMode. Through mode without
				// coupled also reads as Decoupled; for example, coupled false with through true
				// gives TestModeDecoupled.
				if (testMode == ETestMode2.TestModeNormal && coupledStatus == true
					&& throughModeStatus == false)
				{
					ret = ETestMode.TestModeCoupled;
				}
				else if (testMode == ETestMode2.TestModeNormal && coupledStatus == false
					&& throughModeStatus == false)
				{
					ret = ETestMode.TestModeDecoupled;
				}
				else if (testMode == ETestMode2.TestModeNormal && coupledStatus == true
					&& throughModeStatus == true)
				{
					ret = ETestMode.TestModeThroughMode;
				}
				else if (testMode == ETestMode2.TestModeNormal && coupledStatus == false
					&& throughModeStatus == true)
				{
					ret = ETestMode.TestModeDecoupled;
				}
				else if (testMode == ETestMode2.TestModeDualRx2)
				{
					ret = ETestMode.TestModeDualRx;
				}
				else if (testMode == ETestMode2.TestModeNiCsuEmulation2)
				{
					ret = ETestMode.TestModeNiCsuEmulation;
				}
                
				return ret;
			}
			set
			{
				// Each branch writes TestMode2, then ThroughModeStatus, then CoupledStatus, each
				// as a separate COM call. A value outside the five listed leaves all three
				// unchanged.
				if (value == ETestMode.TestModeCoupled)
				{
					TestMode2 = ETestMode2.TestModeNormal;
					ThroughModeStatus = false;
					CoupledStatus = true;
				}
				else if (value == ETestMode.TestModeDecoupled)
				{
					TestMode2 = ETestMode2.TestModeNormal;
					ThroughModeStatus = false;
					CoupledStatus = false;
				}
				else if (value == ETestMode.TestModeThroughMode)
				{
					// Coupled is written as true too, since the getter reads through mode with
					// coupled false as Decoupled.
					TestMode2 = ETestMode2.TestModeNormal;
					ThroughModeStatus = true;
					CoupledStatus = true;
				}
				else if (value == ETestMode.TestModeDualRx)
				{
					TestMode2 = ETestMode2.TestModeDualRx2;
					ThroughModeStatus = false;
					CoupledStatus = true;
				}
                else if (value == ETestMode.TestModeNiCsuEmulation)
                {
                    TestMode2 = ETestMode2.TestModeNiCsuEmulation2;
                    ThroughModeStatus = false;
                    CoupledStatus = true;
                }

			}
		}

		public bool ThroughModeStatus
		{
			get
			{
				return comObject.ThroughModeStatus;
			}
			set
			{
				comObject.ThroughModeStatus = value;
			}
		}
        public bool IntrusiveThroughModeStatus
        {
            get
            {
                return comObject.IntrusiveThroughModeStatus;
            }
            set
            {
                comObject.IntrusiveThroughModeStatus = value;
            }
        }
		public bool CoupledStatus
		{
			get
			{
				return comObject.CoupledStatus;
			}
			set
			{
				comObject.CoupledStatus = value;
			}
		}

		/// <summary>
		/// Unlike the CoupledStatus setter, this also passes a copy direction along with the flag.
		/// </summary>
		public void SetCoupledStatus(bool coupledStatus, ECopyDirection copyDirection)
		{
			comObject.SetCoupledStatus(coupledStatus, copyDirection);
		}

		
		public ComProtocolTypeList GetAvailableProtocolTypes()
		{
			return new ProtocolTypeList(comObject.GetAvailableProtocolTypes());
		}

		public EProtocolType ProtocolType
		{
			get { return comObject.ProtocolType; }
			set { comObject.ProtocolType = value; }
		}


		public ComApplicationTypeList GetAvailableApplicationTypes()
		{
			return new ApplicationTypeList(comObject.GetAvailableApplicationTypes());
		}

		public EApplicationType ApplicationType
		{
			get { return comObject.ApplicationType; }
			set { comObject.ApplicationType = value; }
		}
		
		public string TestName
		{
			get { return comObject.TestName; }
			set { comObject.TestName = value; }
		}

		public ComTestTreeNodeConfiguration GetTestTreeNode(string interfaceKey)
		{
			return new TestTreeNodeConfiguration(comObject.GetTestTreeNode(interfaceKey));
		}

		public ComTestTreeNodeConfiguration GetSerializedTestTreeNode(string interfaceKey)
		{
			// Returns the COM node itself, not a managed wrapper as GetTestTreeNode does. It
			// returns null when the COM call throws COMException, so callers must allow for null.
			ComTestTreeNodeConfiguration node = null;
			try
			{
				node = comObject.GetSerializedTestTreeNode(interfaceKey);
			}
			catch (COMException)
			{
				node = null;
			}
			return node;
		}

		public void ConfigureTestTree()
		{
			comObject.ConfigureTestTree();
		}

		public string TestDescription
		{
			get { return comObject.TestDescription; }
			set { comObject.TestDescription = value; }
		}
	}
}
