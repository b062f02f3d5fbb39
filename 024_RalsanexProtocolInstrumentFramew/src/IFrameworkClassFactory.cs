/*
 * Declares the internal factory for framework parts. These include test portals, notifiers,
 * templates and blueprints, canvas components, work contexts, hardware configuration, the test
 * case handler and module inventory, database and shipment factories, the API mutex, the proxy
 * factory and several services. Products feed one another: a created ITestTemplateProvider goes
 * into CreateCtrlTestPortal and CreateTestTemplatePublisher. An IWorkContext goes into the
 * handler, module inventory and token provider. An ISuspendResumeManager goes into
 * CreatePowerManagement.
 */
namespace Ralsanex.Protocol.Instrument.Framework
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
    using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
    using Ralsanex.Protocol.Instrument.Framework.TestSetup;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.Framework.Instrument;
    using Ralsanex.Protocol.Instrument.Framework.SwServices.Console;
    using Ralsanex.Protocol.Instrument.Framework.ObjectDelivery;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
    using Ralsanex.Kernos.Instrument;
    using Ralsanex.Protocol.Instrument.Def.Interop;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Kernos.IO.RalleLix;

    internal interface IFrameworkClassFactory
    {
        /// <summary>
        /// Takes the template provider instead of creating one, so a caller can hand the portal and
        /// the publisher the same provider.
        /// </summary>
        ICtrlTestPortal CreateCtrlTestPortal(IDbTestPortal dbTestPortal,
                                             IObjectShipmentManager shipmentManager,
                                             string testName,
                                             ITestTemplateProvider testTemplateProvider);
        /// <summary>
        /// Returns an ISuspendResumeManager seeded with an instrument State; that manager is the
        /// second argument CreatePowerManagement takes.
        /// </summary>
        ISuspendResumeManager       CreateSuspendResumeNotifier(State instrumentState);
        ITestReadyController        CreateTestReadyNotifier();
        IInstrumentFailureNotifier  CreateInstrumentFailureNotifier();
        IBusyStateController        CreateBusyNotifier();
        ITestTemplateProvider   CreateTestTemplateProvider();
        ITestTemplatePublisher CreateTestTemplatePublisher(ITestTemplateProvider testTemplateProvider, 
                                                           string path, 
                                                           bool searchSubDirectories);
        ITestConstructionService CreateTestConstructionService();
        ITestBluePrint CreateTestBluePrint();
        ITestCanvasComponent CreateTestCanvasComponent(ITestCanvasFwk ownerTestCanvas, ITestCanvasNodeId nodeId, ITestFeatureID categoryId, bool isRoot, bool isLeaf);
        IDbTestPortal CreateDbTestPortal();
        IWorkContext CreateWorkContext();
        IHardwareConfigurationFwk CreateTestFeatureHardwareConfiguration(IComProtocolInstrument instrument);
        /// <summary>
        /// Both the handler and the module inventory take a work context and a test application
        /// context ID; only the handler also needs the control test portal.
        /// </summary>
        TATestCaseHandler CreateTestCaseHandler(ICtrlTestPortal  testPortal,
                                                IWorkContext     workContext,
                                                IDbObjectID      testAppContext);
        TAModuleInventory CreateModuleInventory(IWorkContext    workContext,
                                                IDbObjectID     testAppContext);

        /// <summary>
        /// Applied and candidate engines are built separately, each from an object ID.
        /// </summary>
        ITestTemplateEngine CreateTestTemplateEngineApplied(IDbObjectID id);
        ITestTemplateEngine CreateTestTemplateEngineCandidate(IDbObjectID id);

        IObjectShipmentFactory CreateObjectShipmentFactory();
        IDatabaseFactory CreateDatabaseFactory();
        /// <summary>
        /// Returns the same mutex type that IOperationSynchronizationHelper exposes as its API
        /// mutex.
        /// </summary>
        IMutexWithOwnerCapability CreateAPIMutex();
        IProxyFactory GetProxyFactory();

        /// <summary>
        /// Builds an applied blueprint from an existing ITestBluePrint, unlike CreateTestBluePrint,
        /// which takes nothing.
        /// </summary>
        ITestBluePrint CreateAppliedTestBluePrintFromCopy(ITestBluePrint copy);
        IAlarmErrorEnumTranslationService CreateAlarmErrorEnumTranslationService();
        IConfirmationTokenProvider CreateConfirmationTokenProvider(IWorkContext workContext);
        IFirmwareUpdateManager CreateFirmwareUpdateManager();
        IPeriodicSaveService CreatePeriodicSaveService();
        ProtocolInstrumentCommand CreateInstrumentCommand(IProtocolInstrument instrument);
        IInstrumentConfiguration CreateInstrumentConfiguration(string deployPath, Address address);
        IPowerManagement CreatePowerManagement(IProtocolInstrument protocolInstrument, ISuspendResumeManager suspendResumeManager);
    }
}
