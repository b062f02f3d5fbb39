/*
 * Builds the browser objects that give callers access to the connector, interface, DsnPdh and
 * pattern features of a DsnPdhBert test template. When the framework calls DoCreateBrowsers, the
 * setup control reads the current topology and takes the transmit and receive feature browsers
 * from the templates behind it. It wraps them in Tx and Rx browser objects, groups those under a
 * main browser and, for dual receive, adds an auxiliary one. The small browser classes only keep
 * the references they were given and expose them through explicit interface properties. Whether
 * the template is offered at all depends on the DsnPdh capability flag.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSync;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    #region feature browser(s)

    /// <summary>
    /// Receive-only browser that exposes just an Rx side; the setup control builds one only for the
    /// DualRx topology, to reach the second receiver.
    /// </summary>
    internal class TTDsnPdhBertFeatureBrowserAux : ITTDsnPdhBertFeatureBrowserAux, IBrowser
    {
        /// <summary>
        /// Fixed at construction; the Rx property returns this same reference for the life of the
        /// object.
        /// </summary>
        private readonly ITTDsnPdhBertFeatureBrowserRx m_ttBrowserRx;

        internal TTDsnPdhBertFeatureBrowserAux(ITTDsnPdhBertFeatureBrowserRx ttBrowserRx)
        {
            m_ttBrowserRx = ttBrowserRx;
        }

        ITTDsnPdhBertFeatureBrowserRx ITTDsnPdhBertFeatureBrowserAux.Rx
        {
            get { return m_ttBrowserRx; }
        }
    }

    /// <summary>
    /// Pairs one Tx and one Rx browser; which templates they come from depends on the topology
    /// chosen in DoCreateBrowsers.
    /// </summary>
    internal class TTDsnPdhBertFeatureBrowserMain : ITTDsnPdhBertFeatureBrowserMain, IBrowser
    {
        private readonly ITTDsnPdhBertFeatureBrowserTx m_ttBrowserTx;
        private readonly ITTDsnPdhBertFeatureBrowserRx m_ttBrowserRx;

        internal TTDsnPdhBertFeatureBrowserMain(ITTDsnPdhBertFeatureBrowserTx ttBrowserTx, ITTDsnPdhBertFeatureBrowserRx ttBrowserRx)
        {
            m_ttBrowserTx = ttBrowserTx;
            m_ttBrowserRx = ttBrowserRx;
        }

        ITTDsnPdhBertFeatureBrowserTx ITTDsnPdhBertFeatureBrowserMain.Tx
        {
            get { return m_ttBrowserTx; }
        }

        ITTDsnPdhBertFeatureBrowserRx ITTDsnPdhBertFeatureBrowserMain.Rx
        {
            get { return m_ttBrowserRx; }
        }
    }

    /// <summary>
    /// Bundles the receive-side connector, interface, DsnPdh and pattern browsers with the
    /// interconnect ID and a signal auto-detect object, all fixed when constructed.
    /// </summary>
    internal class TTDsnPdhBertFeatureBrowserRx : ITTDsnPdhBertFeatureBrowserRx, IBrowser
    {
        private readonly TFConnectorTypes.ITFConnectorBrowserRx m_tfConnector;
        private readonly TFConnectorTypes.ITFInterfaceBrowserRx m_tfInterface;
        private readonly ITFDsnPdhBrowserRx m_tfDsnPdh;
        private readonly TFPatternTypes.ITFPatternBrowserRx m_tfPattern;
        private readonly global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_connectorInterfaceInterconnectID;

        /// <summary>
        /// Holds null when the browser was built by GetRx2Browser, so callers reading
        /// SignalAutoDetect on the second receiver get null.
        /// </summary>
        private readonly ITASignalAutoDetect m_taSignalAutoDetect;

        internal TTDsnPdhBertFeatureBrowserRx(TFConnectorTypes.ITFConnectorBrowserRx tfConnector, TFConnectorTypes.ITFInterfaceBrowserRx tfInterface, ITFDsnPdhBrowserRx tfDsnPdh, TFPatternTypes.ITFPatternBrowserRx tfPattern, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID connectorInterfaceInterconnectID, ITASignalAutoDetect taSignalAutoDetect)
        {
            m_tfConnector = tfConnector;
            m_tfInterface = tfInterface;
            m_tfDsnPdh = tfDsnPdh;
            m_tfPattern = tfPattern;
            m_connectorInterfaceInterconnectID = connectorInterfaceInterconnectID;

            m_taSignalAutoDetect = taSignalAutoDetect;
        }

        TFConnectorTypes.ITFConnectorBrowserRx ITTDsnPdhBertFeatureBrowserRx.Connector
        {
            get { return m_tfConnector; }
        }

        TFConnectorTypes.ITFInterfaceBrowserRx ITTDsnPdhBertFeatureBrowserRx.Interface
        {
            get { return m_tfInterface; }
        }

        ITFDsnPdhBrowserRx ITTDsnPdhBertFeatureBrowserRx.DsnPdh
        {
            get { return m_tfDsnPdh; }
        }

        TFPatternTypes.ITFPatternBrowserRx ITTDsnPdhBertFeatureBrowserRx.Pattern
        {
            get { return m_tfPattern; }
        }

        global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ITTDsnPdhBertFeatureBrowserRx.ConnectorInterfaceInterconnectID
        {
            get { return m_connectorInterfaceInterconnectID; }
        }

        ITASignalAutoDetect ITTDsnPdhBertFeatureBrowserRx.SignalAutoDetect
        {
            get { return m_taSignalAutoDetect; }
        }
    }

    /// <summary>
    /// Transmit-side counterpart of the Rx browser, with the same four feature browsers and
    /// interconnect ID but no signal auto-detect.
    /// </summary>
    internal class TTDsnPdhBertFeatureBrowserTx : ITTDsnPdhBertFeatureBrowserTx, IBrowser
    {
        private readonly TFConnectorTypes.ITFConnectorBrowserTx m_tfConnector;
        private readonly TFConnectorTypes.ITFInterfaceBrowserTx m_tfInterface;
        private readonly ITFDsnPdhBrowserTx m_tfDsnPdh;
        private readonly TFPatternTypes.ITFPatternBrowserTx m_tfPattern;
        private readonly global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_connectorInterfaceInterconnectID;

        internal TTDsnPdhBertFeatureBrowserTx(TFConnectorTypes.ITFConnectorBrowserTx tfConnector, TFConnectorTypes.ITFInterfaceBrowserTx tfInterface, ITFDsnPdhBrowserTx tfDsnPdh, TFPatternTypes.ITFPatternBrowserTx tfPattern, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID connectorInterfaceInterconnectID)
        {
            m_tfConnector = tfConnector;
            m_tfInterface = tfInterface;
            m_tfDsnPdh = tfDsnPdh;
            m_tfPattern = tfPattern;
            m_connectorInterfaceInterconnectID = connectorInterfaceInterconnectID;
        }

        TFConnectorTypes.ITFConnectorBrowserTx ITTDsnPdhBertFeatureBrowserTx.Connector
        {
            get { return m_tfConnector; }
        }

        TFConnectorTypes.ITFInterfaceBrowserTx ITTDsnPdhBertFeatureBrowserTx.Interface
        {
            get { return m_tfInterface; }
        }

        ITFDsnPdhBrowserTx ITTDsnPdhBertFeatureBrowserTx.DsnPdh
        {
            get { return m_tfDsnPdh; }
        }

        TFPatternTypes.ITFPatternBrowserTx ITTDsnPdhBertFeatureBrowserTx.Pattern
        {
            get { return m_tfPattern; }
        }

        global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ITTDsnPdhBertFeatureBrowserTx.ConnectorInterfaceInterconnectID
        {
            get { return m_connectorInterfaceInterconnectID; }
        }
    }

    #endregion

    /// <summary>
    /// Setup control for the DsnPdhBert template; it builds the Main and Aux browsers from the
    /// decouplable template's sub-templates according to the test topology.
    /// </summary>
    public class TTDsnPdhBertSetupCtrl : TestTemplateDecouplable,
                                         ITTDsnPdhBertSetupCtrl, ICtrlTestTemplateSetup, IDbTopologyCtrl, ITATopology,
                                         IClockSync, IFaultMonitoring,
                                         IDsnPdhPersistentSettings, IBrowser

    {

        /// <summary>
        /// Assigned in every topology handled by DoCreateBrowsers; null until that method has run.
        /// </summary>
        private ITTDsnPdhBertFeatureBrowserMain m_mainTestTemplateBrowser;
        /// <summary>
        /// Assigned only in the DualRx case and never cleared, so in other topologies it keeps null
        /// or an earlier value.
        /// </summary>
        private ITTDsnPdhBertFeatureBrowserAux m_auxiliaryTestTemplateBrowser;

        private TTDsnPdhBertSetupCtrl()
            : base(SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID)
        {

        }

        /// <summary>
        /// Passes the DsnPdhBert application type and template ID to the base together with the
        /// notification object, engine and work context.
        /// </summary>
        private TTDsnPdhBertSetupCtrl(IDbObject notificationObject, IEngine engine, IWorkContext workContext)
            : base(TestApplicationType.DsnPdhBert, SonetSdhDsnPdhBertServices.TestTemplateDsnPdhBertID, notificationObject, engine, workContext)
        {
        }

        #region low level event handler / callback

        protected override TestTemplateDecouplable DoCreateInstance(IEngine engine)
        {
            // Each new instance gets a fresh DbDsnPdhTestNotification and the given engine, but
            // reuses this instance's work context.
            return new TTDsnPdhBertSetupCtrl(new DbDsnPdhTestNotification(), engine, ((ITestTemplateFwk)this).WorkContext);
        }

        protected override void DoCreateBrowsers()
        {
            // A topology value not listed below leaves both browser fields unchanged.
            switch (((ITestTemplateDecouplable)this).TestTopology.Value)
            {
                // SinglePort and SingleThrough share one branch: Tx and Rx both come from the
                // combined template.
                case Topology.SinglePort:
                case Topology.SingleThrough:
                    m_mainTestTemplateBrowser = new TTDsnPdhBertFeatureBrowserMain(GetTxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth), GetRxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth));
                    break;
                // In Decouple, transmit and receive come from separate templates, so Tx is read
                // from TestTemplateTx and Rx from TestTemplateRx.
                case Topology.Decouple:
                    m_mainTestTemplateBrowser = new TTDsnPdhBertFeatureBrowserMain(GetTxBrowser(((ITestTemplateDecouplable)this).TestTemplateTx), GetRxBrowser(((ITestTemplateDecouplable)this).TestTemplateRx));
                    break;
                // DualRx takes Tx and Rx from the combined template and adds an auxiliary browser
                // over that template's second receive path (the Rx2 browsers).
                case Topology.DualRx:
                    m_mainTestTemplateBrowser = new TTDsnPdhBertFeatureBrowserMain(GetTxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth), GetRxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth));
                    m_auxiliaryTestTemplateBrowser = new TTDsnPdhBertFeatureBrowserAux(GetRx2Browser(((ITestTemplateDecouplable)this).TestTemplateBoth));
                    break;
            }

            // Runs after the browsers are assigned, for every topology, including ones the switch
            // skips.
            DoUpdateTAPositions();
        }

        /// <summary>
        /// Updates the positions of the test applications of the templates in use.
        /// </summary>
        protected override void DoUpdateTAPositions()
        {
            DoUpdateTAPositionsOfTestTemplates();
        }

        protected override bool DoIsTemplateSupported()
        {
            //DSN PDH
            IDsnPdhCapabilities oManagerCaps = ((ITestTemplateFwk)this).WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            // The template counts as supported only when the capability catalog reports the DsnPdh
            // feature as enabled.
            return oManagerCaps.DsnPdhFeatureEnabled;
        }

        protected override bool DoMustRestartIfPossible()
        {
            // Always asks for a restart when one is possible.
            return true;
        }

        #endregion

        //Consumer API
        #region all actions on setup control

        ITTDsnPdhBertFeatureBrowserMain ITTDsnPdhBertSetupCtrl.Main
        {
            // Returns whatever DoCreateBrowsers last assigned.
            get { return m_mainTestTemplateBrowser; }
        }

        ITTDsnPdhBertFeatureBrowserAux ITTDsnPdhBertSetupCtrl.Aux
        {
            // Null unless a DualRx build has run.
            get { return m_auxiliaryTestTemplateBrowser; }
        }

        #endregion

        /// <summary>
        /// Static because it reads only from the given template; it copies each feature's BrowserTx
        /// and the interconnect ID into a new Tx browser.
        /// </summary>
        private static ITTDsnPdhBertFeatureBrowserTx GetTxBrowser(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            var retVal = new TTDsnPdhBertFeatureBrowserTx(testTemplate.Connector.BrowserTx, testTemplate.Interface.BrowserTx, testTemplate.DsnPdh.BrowserTx, testTemplate.Pattern.BrowserTx, testTemplate.ConnectorInterfaceInterconnectID);
            return retVal;
        }

        /// <summary>
        /// Instance method because it also reads SignalAutoDetect from this control; the other
        /// values come from the given template's BrowserRx members.
        /// </summary>
        private ITTDsnPdhBertFeatureBrowserRx GetRxBrowser(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            var retVal = new TTDsnPdhBertFeatureBrowserRx(testTemplate.Connector.BrowserRx, testTemplate.Interface.BrowserRx, testTemplate.DsnPdh.BrowserRx, testTemplate.Pattern.BrowserRx, testTemplate.ConnectorInterfaceInterconnectID, ((ITestTemplateDecouplable)this).SignalAutoDetect);
            return retVal;
        }

        /// <summary>
        /// Uses the BrowserRx2 members and passes null for signal auto-detect, so the second
        /// receiver's browser has none.
        /// </summary>
        private static ITTDsnPdhBertFeatureBrowserRx GetRx2Browser(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            var retVal = new TTDsnPdhBertFeatureBrowserRx(testTemplate.Connector.BrowserRx2, testTemplate.Interface.BrowserRx2, testTemplate.DsnPdh.BrowserRx2, testTemplate.Pattern.BrowserRx2, testTemplate.ConnectorInterfaceInterconnectID, null);
            return retVal;
        }
    }
}
