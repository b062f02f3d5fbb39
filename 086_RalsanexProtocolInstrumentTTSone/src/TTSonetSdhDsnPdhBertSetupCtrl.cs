using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    /// <summary>
    /// Implements a setup controller for the <see cref="ITTSonetSdhDsnPdhBertSetupCtrl"/>.
    /// </summary>
    public class TTSonetSdhDsnPdhBertSetupCtrl : TestTemplateDecouplable, ITTSonetSdhDsnPdhBertSetupCtrl
    {
        #region Fields
        /// <summary>
        /// Both browsers stay null until DoCreateBrowsers runs with a known topology, and keep
        /// their old values when the topology is Unknown.
        /// </summary>
        private ITTSonetSdhDsnPdhBertFeatureBrowserTx m_browserTx;
        private ITTSonetSdhDsnPdhBertFeatureBrowserRx m_browserRx;
        #endregion

        #region Constructor
        /// <summary>
        /// Parameterless form passes only the template ID; DoCreateInstance uses the full
        /// constructor to build working instances.
        /// </summary>
        private TTSonetSdhDsnPdhBertSetupCtrl() : base(SonetSdhDsnPdhBertServices.TestTemplateSonetSdhDsnPdhBertID) { }

        private TTSonetSdhDsnPdhBertSetupCtrl(IDbObject notificationObject, IEngine engine, IWorkContext workContext) : base(TestApplicationType.SonetSdhDsnPdhBert, SonetSdhDsnPdhBertServices.TestTemplateSonetSdhDsnPdhBertID, notificationObject, engine, workContext) { }
        #endregion
        #region Overrides
        /// <summary>
        /// Creates a new instance of the <see cref="TTSonetSdhDsnPdhBertSetupCtrl"/> for the given engine.
        /// </summary>
        protected override TestTemplateDecouplable DoCreateInstance(IEngine engine)
        {
            // Every new instance gets its own notification object, but it shares this instance's
            // work context.
            return new TTSonetSdhDsnPdhBertSetupCtrl(new DbSonetSdhDsnPdhTestNotification(), engine, ((ITestTemplateFwk)this).WorkContext);
        }

        /// <summary>
        /// <see cref="Ralsanex.Protocol.Instrument.Framework.TestSetup.TestTemplate.DoCreateBrowsers"/>.
        /// </summary>
        /// <seealso cref="Ralsanex.Protocol.Instrument.Framework.TestSetup.TestTemplate.DoCreateBrowsers()"/>
        protected override void DoCreateBrowsers()
        {
            // Single-direction tests build both browsers from the shared template, while TxRx
            // takes each side from its own template.
            switch (((ITestTemplateDecouplable)this).TestTopology.Value)
            {
                // Unknown and unlisted topologies leave the browsers untouched, so Tx and Rx may
                // still return earlier browsers or null.
                case Topology.DualPort:
                    break;
                case Topology.SinglePort:
                case Topology.SingleThrough:
                    m_browserTx = GetTxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth);
                    m_browserRx = GetRxBrowser(((ITestTemplateDecouplable)this).TestTemplateBoth);
                    break;
                case Topology.Decouple:
                    m_browserTx = GetTxBrowser(((ITestTemplateDecouplable)this).TestTemplateTx);
                    m_browserRx = GetRxBrowser(((ITestTemplateDecouplable)this).TestTemplateRx);
                    break;
                default:
                    break;
            }
            // Runs for every topology, including Unknown, after any browser change.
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
        /// Determines whether the TTSonetSdhDsnPdhBert test template is supported by the protocaol module that instantiated the test template
        /// </summary>
        /// <returns><c>true</c> if TTSonetSdhDsnPdhBert test template is supported, <c>false</c> otherwise. </returns>
        protected override bool DoIsTemplateSupported()
        {
            // Both capability lookups go through the same capabilities manager; a missing service
            // or catalog entry would throw here instead of returning false.
            ISonetSdhCapabilities sonetSdhCapabilities = ((ITestTemplateFwk)this).WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();
            IDsnPdhCapabilities dsnCapabilities = ((ITestTemplateFwk)this).WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            // The template needs both families, since its browsers always expose SONET/SDH and
            // DSn/PDH views together.
            return sonetSdhCapabilities.SonetSdhFeatureEnabled && dsnCapabilities.DsnPdhFeatureEnabled ;
        }

        /// <summary>
        /// Determines whether if possible the application should restart when switching to/from the <see cref="TTSonetSdhDsnPdhBertSetupCtrl"/> test template
        /// </summary>
        /// <returns><c>true</c> if the application should restart when switching to/from the <see cref="TTSonetSdhDsnPdhBertSetupCtrl"/> test template, else returns <c>false</c> </returns>
        protected override bool DoMustRestartIfPossible() { return true; }
        #endregion

        #region ITTSonetSdhDsnPdhBertSetupCtrl Members

        /// <summary>
        /// Provides access to Tx side for the SonetSdhDsnPdhBert Bert functionality.
        /// </summary>
        /// <seealso cref="ITTSonetSdhDsnPdhBertSetupCtrl.Tx"/>
        ITTSonetSdhDsnPdhBertFeatureBrowserTx ITTSonetSdhDsnPdhBertSetupCtrl.Tx { get { return m_browserTx; } }

        /// <summary>
        /// Provides access to Rx side for the SonetSdhDsnPdhBert Bert functionality.
        /// </summary>
        /// <seealso cref="ITTSonetSdhDsnPdhBertSetupCtrl.Rx"/>
        ITTSonetSdhDsnPdhBertFeatureBrowserRx ITTSonetSdhDsnPdhBertSetupCtrl.Rx { get { return m_browserRx; } }
        #endregion

        #region Private
        /// <summary>
        /// Takes the Tx side of every feature from one template so that all transmit views match.
        /// </summary>
        private static ITTSonetSdhDsnPdhBertFeatureBrowserTx GetTxBrowser(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            return new TTSonetSdhDsnPdhBertFeatureBrowserTx(testTemplate.Connector.BrowserTx, testTemplate.Interface.BrowserTx, testTemplate.SonetSdh.BrowserTx, testTemplate.DsnPdh.BrowserTx, testTemplate.Pattern.BrowserTx, testTemplate.ConnectorInterfaceInterconnectID);
        }

        /// <summary>
        /// Takes the Rx side of every feature from one template; with Tx or Rx topology it is the
        /// same template the transmit browser uses.
        /// </summary>
        private static ITTSonetSdhDsnPdhBertFeatureBrowserRx GetRxBrowser(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            return new TTSonetSdhDsnPdhBertFeatureBrowserRx(testTemplate.Connector.BrowserRx, testTemplate.Interface.BrowserRx, testTemplate.SonetSdh.BrowserRx, testTemplate.DsnPdh.BrowserRx, testTemplate.Pattern.BrowserRx, testTemplate.ConnectorInterfaceInterconnectID);
        }

        #endregion
    }
}
