using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.ModuleCapabilitiesManager;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;
using IProtocolInstrument = Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument.IProtocolInstrument;
using Db = Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

// The instrument's power management builds its hidden window on a thread of its own; Mono's GDI+ crashed when a
// test of another class measured a form's font at the same moment, so the classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Protocol.Tests
{
    /// <summary>
    /// 024/036: the protocol instrument in demo mode ("/demo"), on the 8100G3 instrument stand-in that its activation
    /// context makes creatable (stubs/Instrument.8100G3 and its manifest beside the framework).
    /// </summary>
    [Collection("DemoOptionStores")]
    public class InstrumentFrameworkTests
    {
        /// <summary>The 81x880 instrument as 109 makes it: the 8100G3 COM instrument and the demo FTB-880 module.</summary>
        private sealed class DemoInstrument : ProtocolInstrument
        {
            public DemoInstrument() : base(null, null, "/demo") { }

            public override string[] FirmwareVersions { get { return new string[0]; } }
            protected override IComProtocolInstrument CreateSpecializedInstrument() { return new ComInstrument8100G3Class(); }
            protected override ModuleManifest CreateDemoModuleManifest() { return (ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb880ModelName).IdentifyDemo(); }
            protected override IProtocolModuleCapabilitiesManager CreateModuleCapabilityManager() { return new Capabilities(); }
            protected override ScpiControllerInfo GetScpiControllerAssemblyInfo() { return null; }
            protected override string GetManifestName() { return "Ralsanex.Product81x880.Instrument.manifest"; }
            protected override string[] DoGetTestTemplatePriorityList() { return new string[0]; }
        }

        private sealed class Capabilities : ProtocolModuleCapabilitiesManager
        {
            protected override void OnAddModuleCapabilities(IProtocolOptionsInformationCatalog softwareOptionCatalog, IConfigurableCapabilityCatalog capabilityCatalog) { }
        }

        /// <summary>Keeps the last copy of each object the shipments bring.</summary>
        internal sealed class Receiver : IObjectShipmentReceiver
        {
            private readonly Dictionary<IDbObjectID, IDbObject> m_objects = new Dictionary<IDbObjectID, IDbObject>();

            public void OnReceive(IObjectShipment shipment)
            {
                lock (m_objects)
                    foreach (KeyValuePair<IDbObjectID, ParcelStatus> parcel in shipment)
                        if (parcel.Value == ParcelStatus.Included)
                        foreach (ObjectParcel objectParcel in shipment.GetParcels(parcel.Key))
                            m_objects[parcel.Key] = objectParcel.Data;
            }

            public T Get<T>(IDbObjectID id) where T : class
            {
                IDbObject value;
                lock (m_objects) return m_objects.TryGetValue(id, out value) ? value as T : null;
            }
        }

        /// <summary>
        /// The SONET/SDH BERT's registration that other classes copy beside the framework is removed before each test
        /// here: a run cut short leaves it there, and this instrument, which has no SONET/SDH capabilities, would
        /// load the template and end the run on its initialization thread.
        /// </summary>
        public InstrumentFrameworkTests()
        {
            System.IO.File.Delete(System.IO.Path.Combine(ModuleDetection81x880Tests.DetectionDirectory,
                "Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert.template.xml"));
        }

        internal static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void DemoMode_StartStop_RunsTheTestOnTheInstrumentCountsItsSecondsAndLogsIt()
        {
            using (var instrument = new DemoInstrument())
            {
                WaitFor(() => instrument.State == State.Operational);
                ICtrlTestPortal portal = ((IProtocolInstrument)instrument).CtrlTestPortal;
                ITATestCaseHandler handler = portal.TestCaseHandler;
                var receiver = new Receiver();
                ObjectShipmentAccountID account = portal.ObjectShipmentManager.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, receiver);
                portal.ObjectShipmentManager.AddObjectsToShipment(account, new List<IDbObjectID> { handler.TestActivationID, handler.TestChronometerID, handler.TestLoggerID });

                handler.TestActivationCtrl.StartTest();
                WaitFor(() => receiver.Get<ITestActivation>(handler.TestActivationID) != null && receiver.Get<ITestActivation>(handler.TestActivationID).RunningStatus.Value);
                Assert.Equal(TestStatus.InProgress, receiver.Get<ITestActivation>(handler.TestActivationID).TestStatus.Value);
                WaitFor(() => receiver.Get<IDbTestChronometer>(handler.TestChronometerID) != null && receiver.Get<IDbTestChronometer>(handler.TestChronometerID).RunningTimer.Value >= 2);

                handler.TestActivationCtrl.StopTest();
                WaitFor(() => !receiver.Get<ITestActivation>(handler.TestActivationID).RunningStatus.Value);
                Assert.Equal(TestStatus.Completed, receiver.Get<ITestActivation>(handler.TestActivationID).TestStatus.Value);
                // The instrument logs the test's start and stop; the test case handler's logger lists them (the Logger page).
                Func<Db.ITestLogger> logger = () => receiver.Get<Db.ITestLogger>(handler.TestLoggerID);
                WaitFor(() => logger() != null && logger().LogEvents.Count == 2);
                Assert.Equal(new[] { Db.LoggerEventType.TestStarted, Db.LoggerEventType.TestStopped }, logger().LogEvents.Values.Select(e => e.EventType).ToArray());

                // The next test's log starts with it: the records of the one before are cleared.
                int started = logger().LogEvents.Values.First().Time;
                Thread.Sleep(1100);
                handler.TestActivationCtrl.StartTest();
                WaitFor(() => logger().LogEvents.Count == 1 && logger().LogEvents.Values.First().Time > started);
                handler.TestActivationCtrl.StopTest();
                WaitFor(() => logger().LogEvents.Count == 2);
                portal.ObjectShipmentManager.RemoveObjectsFromShipment(account, new List<IDbObjectID> { handler.TestActivationID, handler.TestChronometerID, handler.TestLoggerID });
                portal.ObjectShipmentManager.CloseAccount(account);
            }
        }

        [Fact]
        public void DemoMode_ATestTheTimerStartsAndStopsRunsAsAnUntimedOne()
        {
            using (var instrument = new DemoInstrument())
            {
                WaitFor(() => instrument.State == State.Operational);
                ICtrlTestPortal portal = ((IProtocolInstrument)instrument).CtrlTestPortal;
                ITATestCaseHandler handler = portal.TestCaseHandler;
                var receiver = new Receiver();
                ObjectShipmentAccountID account = portal.ObjectShipmentManager.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, receiver);
                portal.ObjectShipmentManager.AddObjectsToShipment(account, new List<IDbObjectID> { handler.TestActivationID });
                Func<ITestActivation> activation = () => receiver.Get<ITestActivation>(handler.TestActivationID);
                WaitFor(() => activation() != null);

                // Global's Test Timer (User Defined, 2 s): Start starts the instrument's timer, which runs the test
                // and stops it when the duration ends; the test's running state follows (Start/Stop, Results, report).
                handler.TestActivationCtrl.DelayedStopDurationInSeconds = 2;
                handler.TestActivationCtrl.DelayedStopDurationEnable = true;
                WaitFor(() => activation().DelayedStopDurationEnable.Value);
                handler.TestActivationCtrl.StartTest();
                WaitFor(() => activation().RunningStatus.Value);
                WaitFor(() => !activation().RunningStatus.Value);
                portal.ObjectShipmentManager.RemoveObjectsFromShipment(account, new List<IDbObjectID> { handler.TestActivationID });
                portal.ObjectShipmentManager.CloseAccount(account);
            }
        }

        [Fact]
        public void DemoMode_LoadedTestActivation_GoesToTheInstrumentsTimerAndComesBack()
        {
            using (var instrument = new DemoInstrument())
            {
                WaitFor(() => instrument.State == State.Operational);
                ICtrlTestPortal portal = ((IProtocolInstrument)instrument).CtrlTestPortal;
                ITATestCaseHandler handler = portal.TestCaseHandler;
                var receiver = new Receiver();
                ObjectShipmentAccountID account = portal.ObjectShipmentManager.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, receiver);
                portal.ObjectShipmentManager.AddObjectsToShipment(account, new List<IDbObjectID> { handler.TestActivationID });
                Func<TestActivation> activation = () => receiver.Get<TestActivation>(handler.TestActivationID);

                handler.TestActivationCtrl.DelayedStopDurationInSeconds = 30;
                WaitFor(() => activation() != null && activation().DelayedStopDurationInSeconds.Value == 30);

                // A loaded test's values: the activation object with another duration, which the test
                // case handler writes to the instrument's timer; the timer the instrument sends back
                // brings it to the activation.
                TestActivation loaded = activation();
                loaded.DelayedStopDurationInSeconds.Value = 45;
                ((ISaveAndLoadElement)handler).UpdateValue(new Dictionary<IDbObjectID, IDbObject> { { handler.TestActivationID, loaded } });
                WaitFor(() => activation().DelayedStopDurationInSeconds.Value == 45);

                portal.ObjectShipmentManager.RemoveObjectsFromShipment(account, new List<IDbObjectID> { handler.TestActivationID });
                portal.ObjectShipmentManager.CloseAccount(account);
            }
        }

        private sealed class ReadyListener : ITestReadyListener
        {
            public Action OnBegin = () => { };
            public volatile bool Began;
            public void RegistrationConfirmation(bool isTestChanging, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject template) { }
            public void UnregistrationConfirmation() { }
            public void BeginTestChange() { Began = true; OnBegin(); }
            public void EndTestChange(Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject template) { }
        }

        [Fact]
        public void DemoMode_ATestChangeWaitsForEveryListener_AndEndsWhenOneThatHasNotConfirmedUnregisters()
        {
            using (var instrument = new DemoInstrument())
            {
                WaitFor(() => instrument.State == State.Operational);
                ICtrlTestPortal portal = ((IProtocolInstrument)instrument).CtrlTestPortal;
                ITestReadyNotifier notifier = portal.TestReadyNotifier;

                // The first listener confirms at once, the second a moment later: the change waits for the second.
                var first = new ReadyListener();
                first.OnBegin = () => notifier.ConfirmNotUsingTestComplete(first);
                var second = new ReadyListener();
                bool secondConfirmed = false;
                second.OnBegin = () => new Thread(() => { Thread.Sleep(500); secondConfirmed = true; notifier.ConfirmNotUsingTestComplete(second); }).Start();
                notifier.Register(first);
                notifier.Register(second);
                portal.SetCurrentTestTemplate(string.Empty);
                Assert.True(secondConfirmed);
                notifier.Unregister(first);
                notifier.Unregister(second);

                // A listener that leaves during a change without confirming does not hold the change up.
                var leaving = new ReadyListener();
                notifier.Register(leaving);
                var change = new Thread(() => portal.SetCurrentTestTemplate(string.Empty));
                change.Start();
                WaitFor(() => leaving.Began);
                notifier.Unregister(leaving);
                bool ended = change.Join(TimeSpan.FromSeconds(10));
                if (!ended)
                {
                    notifier.ConfirmNotUsingTestComplete(leaving);
                    change.Join();
                }
                Assert.True(ended);
            }
        }

        [Fact]
        public void DemoMode_DeletingAllSnapshotsBeforeAnyWasTaken_DoesNothing()
        {
            using (var instrument = new DemoInstrument())
            {
                WaitFor(() => instrument.State == State.Operational);
                string serverFiles = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProtocolInstrument", "DEMO", "ServerFiles");
                if (System.IO.Directory.Exists(serverFiles))
                    System.IO.Directory.Delete(serverFiles, true);

                ((IProtocolInstrument)instrument).CtrlTestPortal.TestCaseHandler.TestOperationCtrl.DeleteAllUserSnapshots();
            }
        }

        [Fact]
        public void AppliedStructureCutsTheInstrumentLinksOfTheNodesItGotBackWrapped()
        {
            // As Modify structure's OK removes the nodes of the old structure: the children the
            // instrument hands back wrapped are handed to it again to cut their links.
            var node = new Instrument8100G3.TmNode(new Instrument8100G3.TmNodeId { NodeId = 1 });
            node.AddChild(new Instrument8100G3.TmNodeId { NodeId = 2 }, Ralsanex.Protocol.Instrument.TestSetup.Interop.EDirection.eDIR_Both, 0, 0, 0, 0, 0, "Test1");
            IProxyFactory proxyFactory = new ProxyFactory(new Ralsanex.Kernos.Framework.Core.WorkContext<Ralsanex.Kernos.Framework.Core.ServicesFactory>());
            var wrapped = (Ralsanex.Protocol.Instrument.TestSetup.Interop.ComTmNode)proxyFactory.CreateComObjectInterceptors(
                typeof(Ralsanex.Protocol.Instrument.TestSetup.Interop.ComTmNode), node, new ActivationContextInterceptor(proxyFactory, new NoActivationContext(), node));

            Ralsanex.Protocol.Instrument.Framework.TestSetup.TestSetupUtility.CutLinkToAllChilds(
                Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both, wrapped);

            Assert.Equal(0, node.GetActiveChildren(Ralsanex.Protocol.Instrument.TestSetup.Interop.EDirection.eDIR_Upstream).Count);
        }

        [Fact]
        public void ACanvasNodeReportsItsPathAfterALinkIsAddedOrRemoved()
        {
            // A node whose path was read before its link changed, as Modify structure reads the supported children.
            Type factoryType = typeof(TestCanvasEngine).Assembly.GetType("Ralsanex.Protocol.Instrument.Framework.FrameworkClassFactory");
            var workContext = (Ralsanex.Kernos.Framework.Core.IWorkContext)factoryType.GetField("m_workContext", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(Activator.CreateInstance(factoryType, true));
            ITestCanvas canvas = ((ITestCanvasEngine)new TestCanvasEngine(workContext)).TestCanvas;
            var root = new SonetSdhRateTestCanvasNodeId(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.RateType.Oc3);
            var leaf = new SonetSdhRateTestCanvasNodeId(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.RateType.Oc12);
            canvas.AddNode(root, new SonetSdhTestFeatureID(), true, false);
            canvas.AddNode(leaf, new SonetSdhTestFeatureID(), false, true);
            Assert.False(canvas.NodeHasRootAndLeaf(leaf));

            canvas.AddParentChildConnection(root, leaf, 1);
            Assert.True(canvas.NodeHasRootAndLeaf(leaf));
            Assert.True(canvas.NodeHasRootAndLeaf(root));

            canvas.RemoveParentChildConnection(root, leaf);
            Assert.False(canvas.NodeHasRootAndLeaf(leaf));
            Assert.False(canvas.NodeHasRootAndLeaf(root));
        }

        private sealed class NoActivationContext : IActivationContext
        {
            public void Activate() { }
            public void Deactivate() { }
            public void Release() { }
        }
    }
}
