namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Database.TestSetup;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.Framework.TestSetup;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFClockSync;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
    using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdh;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

    /// <summary>
    /// CFL test template to provide control and observe functionality for a SonetSdhBert test. 
    /// </summary>
    public class TTSonetSdhBertSetupCtrl : TestTemplateDecouplable, ITTSonetSdhBertSetupCtrl
    {
        /// <summary>Browser to the tx settings.</summary>
        private ITTSonetSdhBertFeatureBrowserTx m_browserTx;

        /// <summary>Browser to the rx settings.</summary>
        private ITTSonetSdhBertFeatureBrowserRx m_browserRx;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTSonetSdhBertSetupCtrl"/> class.
        /// </summary>
        private TTSonetSdhBertSetupCtrl()
            : base(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhBertID)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TTSonetSdhBertSetupCtrl"/> class.
        /// </summary>
        /// <param name="notificationObject">Notification object which will be used for notifications.</param>
        /// <param name="engine">The engine which should be used.</param>
        /// <param name="workContext">The worker context to use.</param>
        private TTSonetSdhBertSetupCtrl(IDbObject notificationObject, IEngine engine, IWorkContext workContext)
            : base(TestApplicationType.SonetSdhBert, SonetSdhDsnPdhBertServices.TestTemplateSonetSdhBertID, notificationObject, engine, workContext)
        {
        }

        /// <summary>
        /// Creates a new instance of the class containing the same data items.
        /// </summary>
        /// <param name="engine">The engine which should execute commands to the TA.</param>
        /// <returns>A new instance of this type.</returns>
        protected override TestTemplateDecouplable DoCreateInstance(IEngine engine)
        {
            // The clone gets a fresh notification object and shares only the engine and work
            // context.
            return new TTSonetSdhBertSetupCtrl(new DbSonetSdhTestNotification(), engine, ((ITestTemplateFwk)this).WorkContext);
        }

        /// <summary>
        /// Creates the browsers for this class.
        /// </summary>
        protected override void DoCreateBrowsers()
        {
            // Any other topology matches no case, so both browsers stay null and the Tx and Rx
            // getters return null.
            switch (((ITestTemplateDecouplable)this).TestTopology.Value)
            {
                // Single topologies use one underlying template, so Tx and Rx browsers both come
                // from TestTemplateBoth.
                case FrameworkTypes.TestSetup.Topology.SinglePort:
                case FrameworkTypes.TestSetup.Topology.SingleThrough:
                    m_browserTx = GetTxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth);
                    m_browserRx = GetRxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth);
                    break;

                // Transparent point-to-point splits directions onto separate templates, so each
                // browser is built from its own side.
                case FrameworkTypes.TestSetup.Topology.Decouple:
                    m_browserTx = GetTxBrowser(((ITestTemplateDecouplable)this).TestTemplateTx);
                    m_browserRx = GetRxBrowser(((ITestTemplateDecouplable)this).TestTemplateRx);
                    break;
            }

            // Positions are updated after the browsers exist, so it runs for every topology,
            // including those that build no browsers.
            DoUpdateTAPositions();
        }

        /// <summary>
        /// Updates the positions of the test applications of the templates in use.
        /// </summary>
        protected override void DoUpdateTAPositions()
        {
            DoUpdateTAPositionsOfTestTemplates();
        }

        /// <summary>
        /// Checks if the template is supported by the TA version.
        /// </summary>
        /// <returns>True if the template is supported by the TA version.</returns>
        protected override bool DoIsTemplateSupported() 
        {            
            var capa = ((ITestTemplateFwk)this).WorkContext.Services.GetService<Ralsanex.Protocol.ModuleCapabilitiesManagerTypes.IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.ISonetSdhCapabilities>();
            // Support depends only on the SONET/SDH feature flag of the module capabilities.
            return capa.SonetSdhFeatureEnabled; 
        }

        /// <summary>
        /// Check if stop and restart of the test is allowed.
        /// </summary>
        /// <returns>True if test can be stopped and restarted.</returns>
        protected override bool DoMustRestartIfPossible()
        {
            // Returning true lets the framework stop and restart a running test when settings
            // change.
            return true;
        }

        /// <summary>
        /// Gets the Tx browser class providing all available Tx settings.
        /// </summary>
        ITTSonetSdhBertFeatureBrowserTx ITTSonetSdhBertSetupCtrl.Tx
        {
            get { return m_browserTx; }
        }

        /// <summary>
        /// Gets the Rx browser class providing all available Rx settings.
        /// </summary>        
        ITTSonetSdhBertFeatureBrowserRx ITTSonetSdhBertSetupCtrl.Rx
        {
            get { return m_browserRx; }
        }

        /// <summary>
        /// The browser captures the template's current sub-browsers, so it must be rebuilt if that
        /// template is replaced.
        /// </summary>
        private static ITTSonetSdhBertFeatureBrowserTx GetTxBrowser(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            return new TTSonetSdhBertFeatureBrowserTx(testTemplate.Connector.BrowserTx, testTemplate.Interface.BrowserTx, testTemplate.SonetSdh.BrowserTx, testTemplate.Pattern.BrowserTx, testTemplate.ConnectorInterfaceInterconnectID);
        }

        /// <summary>
        /// The browser captures the template's current sub-browsers, so it must be rebuilt if that
        /// template is replaced.
        /// </summary>
        private static ITTSonetSdhBertFeatureBrowserRx GetRxBrowser(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            return new TTSonetSdhBertFeatureBrowserRx(testTemplate.Connector.BrowserRx, testTemplate.Interface.BrowserRx, testTemplate.SonetSdh.BrowserRx, testTemplate.Pattern.BrowserRx, testTemplate.ConnectorInterfaceInterconnectID);
        }
    }
}
