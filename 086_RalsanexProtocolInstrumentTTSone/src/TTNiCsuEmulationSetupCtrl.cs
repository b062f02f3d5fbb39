namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    using System.Linq;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.Database;
    using Ralsanex.Protocol.Instrument.Framework;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.Framework.TestSetup;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFClockSync;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
    using Ralsanex.Protocol.Instrument.TFConnector;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFDsn;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
    using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
    using Ralsanex.Protocol.Instrument.TFPattern;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;
    using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
    using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdh;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
    using Framework;
    using DatabaseTypes;

    /// <summary>
    /// Implementation of ITTNiCsuEmulationSetupCtrl - the test template for a NiCsu emulation test.
    /// </summary>
    public class TTNiCsuEmulationSetupCtrl : TTSonetSdhDsnPdhBertSuperCtrl, ITTNiCsuEmulationSetupCtrl
    {
        /// <summary>Browser to the tx settings.</summary>
        private ITTNiCsuEmulationFeatureBrowserTx m_browserTx;

        /// <summary>Browser to the rx settings.</summary>
        private ITTNiCsuEmulationFeatureBrowserRx m_browserRx;

        /// <summary>Rx external timing object.</summary>
        private ITAExternalTimingRx m_taExternalTimingRx;

        /// <summary>Tx external timing object.</summary>
        private ITAExternalTimingTx m_taExternalTimingTx;

        /// <summary>Fault monitoring object.</summary>
        private ITAFaultMonitoring m_taFaultMonitoring;

        /// <summary>DSN/PDH Rx data object.</summary>
        private ITADsnPdhPersistentSettings m_taDsnPdhPersistentSettings;

        /// <summary>Automatic Signal detection object.</summary>
        private ITASignalAutoDetect m_taSignalAutoDetect;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTNiCsuEmulationSetupCtrl"/> class.
        /// </summary>
        private TTNiCsuEmulationSetupCtrl()
            : base(SonetSdhDsnPdhBertServices.TestTemplateNiCsuEmulationID)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TTNiCsuEmulationSetupCtrl"/> class.
        /// </summary>
        /// <param name="notificationObject">Notification object which will be used for notifications.</param>
        /// <param name="engine">The engine which should be used.</param>
        /// <param name="workContext">Work context.</param>
        private TTNiCsuEmulationSetupCtrl(IDbObject notificationObject, IEngine engine, IWorkContext workContext)
            : base(TestApplicationType.NiCsuEmulation, SonetSdhDsnPdhBertServices.TestTemplateNiCsuEmulationID, notificationObject, engine, TransmissionDirection.Both, workContext)
        {
        }

        /// <summary>
        /// Creates a new instance of the class containing the same data items.
        /// </summary>
        /// <param name="engine">The engine which should execute commands to the TA.</param>
        /// <returns>A new instance of this type.</returns>
        protected override TestTemplate DoCreateInstance(IEngine engine)
        {
            // The clone gets a fresh notification object and shares only the engine and work
            // context, so notifications of the copy never reach listeners of this instance.
            return new TTNiCsuEmulationSetupCtrl(new DbNiCsuEmulationTestNotification(), engine, WorkContext);
        }

        /// <summary>
        /// Creates the browsers for this class.
        /// </summary>
        protected override void DoCreateBrowsers()
        {
            // The browsers capture the external timing, auto detect and persistent settings
            // objects by reference, so DoCreateTTHelper must have run first; otherwise the
            // browsers hold null and never see the objects created later.
            m_browserTx = new TTNiCsuEmulationFeatureBrowserTx(Connector.BrowserTx, Interface.BrowserTx, DsnPdh.BrowserTx, ConnectorInterfaceInterconnectID, m_taExternalTimingTx);
            // Rx gets three helper objects while Tx gets only external timing, because fault
            // monitoring and signal auto detection are receive-side concerns here.
            m_browserRx = new TTNiCsuEmulationFeatureBrowserRx(Connector.BrowserRx, Interface.BrowserRx, DsnPdh.BrowserRx, ConnectorInterfaceInterconnectID, m_taSignalAutoDetect, m_taDsnPdhPersistentSettings, m_taExternalTimingRx);
        }

        /// <summary>
        /// Initializes the hardware configuration.
        /// </summary>
        protected override void DoInitializeHardwareConfig()
        {
            // The application type is set through the COM interface of the test setup, so the test
            // setup object must implement IComObjectProvider or the cast throws.
            var testSetup = Instrument.GetTestSetup();
            var application = ((IComObjectProvider)testSetup).CastToComInterface<Ralsanex.Protocol.Instrument.TestSetup.Interop.IComApplicationTestSetup>();

            application.SetApplicationType(Ralsanex.Protocol.Instrument.TestSetup.Interop.EApplicationConfiguration.eENiCsuEmulation);
        }

        /// <summary>
        /// Checks if the template is supported by the TA version.
        /// </summary>
        /// <returns>True if the template is supported by the TA version.</returns>
        protected override bool DoIsTemplateSupported() 
        {            
            // Support depends only on the DSN capability flag of the module, not on any SONET/SDH
            // capability, even though the class derives from the shared SONET/SDH/DSN/PDH base.
            var capa = WorkContext.Services.GetService<Ralsanex.Protocol.ModuleCapabilitiesManagerTypes.IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<Ralsanex.Protocol.Instrument.TFDsnTypes.IDsnPdhCapabilities>();
            return capa.DsnEnabled;
        }

        /// <summary>
        /// Check if stop and restart of the test is allowed.
        /// </summary>
        /// <returns>True if test can be stopped and restarted.</returns>
        protected override bool DoMustRestartIfPossible()
        {
            // Returning true lets the framework stop and restart a running test when settings
            // change instead of rejecting the change.
            return true;
        }

        /// <summary>
        /// Creates the substeps for this element as a sequence.
        /// </summary>
        protected override void DoCreateTTSubElementLoadSequence()
        {
            // The base steps are added first so the connector, interface and line layers are
            // loaded before the timing and persistent settings that depend on them.
            base.DoCreateTTSubElementLoadSequence();
            // Fault monitoring and signal auto detection are left out of the save/load sequence,
            // so their state is not persisted with the template.
            AddSaveAndLoadElementInLoadSequence((ISaveAndLoadElement)m_taExternalTimingRx);
            AddSaveAndLoadElementInLoadSequence((ISaveAndLoadElement)m_taExternalTimingTx);
            AddSaveAndLoadElementInLoadSequence((ISaveAndLoadElement)m_taDsnPdhPersistentSettings);
        }

        /// <summary>
        /// Adds all substeps to the index list if not already available.
        /// </summary>
        protected override void DoAddTTObjectsToIndexer()
        {
            base.DoAddTTObjectsToIndexer();
            // Without an instrument the helper objects are not registered, so indexing is skipped;
            // the base still runs so its own objects are handled.
            if (Instrument != null)
            {
                ((ITestApplication)m_taExternalTimingRx).AddObjectsToIndexer();
                ((ITestApplication)m_taExternalTimingTx).AddObjectsToIndexer();
                ((ITestApplication)m_taFaultMonitoring).AddObjectsToIndexer();
                ((TFFaultMonitoring.TAFaultMonitoring)m_taFaultMonitoring).StartCppObjectObservation();
                ((ITestApplication)m_taDsnPdhPersistentSettings).AddObjectsToIndexer();
                ((ITestApplication)m_taSignalAutoDetect).AddObjectsToIndexer();
            }
        }

        /// <summary>
        /// Removes all substeps from the index list.
        /// </summary>
        protected override void DoRemoveTTObjectsFromIndexer()
        {
            // Teardown mirrors DoAddTTObjectsToIndexer in reverse: helpers are removed before the
            // base objects and observation stops before fault monitoring leaves the indexer.
            if (Instrument != null)
            {
                ((ITestApplication)m_taExternalTimingRx).RemoveObjectsFromIndexer();
                ((ITestApplication)m_taExternalTimingTx).RemoveObjectsFromIndexer();
                ((TFFaultMonitoring.TAFaultMonitoring)m_taFaultMonitoring).StopCppObjectObservation();
                ((ITestApplication)m_taFaultMonitoring).RemoveObjectsFromIndexer();
                ((ITestApplication)m_taDsnPdhPersistentSettings).RemoveObjectsFromIndexer();
                ((ITestApplication)m_taSignalAutoDetect).RemoveObjectsFromIndexer();
            }

            // The base is removed last because the helper objects were added after it.
            base.DoRemoveTTObjectsFromIndexer();
        }

        /// <summary>
        /// Create the helper classes for this test template.
        /// </summary>
        protected override void DoCreateTTHelper()
        {
            // The base helpers are created first because m_id and WorkContext set up there are
            // used below.
            base.DoCreateTTHelper();

            IClockSyncFactory clockSyncFactory = new ClockSyncFactory();
            // The timing and fault monitoring objects get an all-empty ID, so they are not tied to
            // this template's context in the database.
            m_taExternalTimingRx = clockSyncFactory.CreateTAExternalTimingRx(WorkContext, new DbObjectID(string.Empty, string.Empty, string.Empty));
            m_taExternalTimingTx = clockSyncFactory.CreateTAExternalTimingTx(WorkContext, new DbObjectID(string.Empty, string.Empty, string.Empty));

            IFaultMonitoringFactory factoryFM = new FaultMonitoringFactory();
            m_taFaultMonitoring = factoryFM.CreateTAFaultMonitoring(WorkContext, new DbObjectID(string.Empty, string.Empty, string.Empty));

            // Persistent settings are keyed by this template's global and in-test context, so each
            // template instance keeps its own DSN/PDH settings.
            m_taDsnPdhPersistentSettings = new TADsnPdhPersistentSettings(WorkContext, new DbObjectID(m_id.GlobalContext, m_id.InTestContext, string.Empty));

            ISignalAutoDetectFactory fact = new SignalAutoDetectFactory(WorkContext);
            // The factory result is cast to ITASignalAutoDetect, so a factory returning another
            // type throws here.
            m_taSignalAutoDetect = (ITASignalAutoDetect)fact.CreateTASignalAutoDetect(m_id);
        }

        /// <summary>
        /// Gets the Tx browser class providing all available Tx settings.
        /// </summary>
        ITTNiCsuEmulationFeatureBrowserTx ITTNiCsuEmulationSetupCtrl.Tx
        {
            // Null until DoCreateBrowsers has run.
            get { return m_browserTx; }
        }

        /// <summary>
        /// Gets the Rx browser class providing all available Rx settings.
        /// </summary>        
        ITTNiCsuEmulationFeatureBrowserRx ITTNiCsuEmulationSetupCtrl.Rx
        {
            // Null until DoCreateBrowsers has run.
            get { return m_browserRx; }
        }
    }
}
