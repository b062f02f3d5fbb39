namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

    /// <summary>
    /// Tx feature browser provides access to all available settings for a Tx channel.
    /// </summary>
    internal class TTSonetSdhBertFeatureBrowserTx : ITTSonetSdhBertFeatureBrowserTx
    {
        /// <summary>Connector (note template topology) Tx browser. </summary>
        private readonly ITFConnectorBrowserTx m_tfConnector;

        /// <summary>Interface (note template topology) Tx browser. </summary>
        private readonly ITFInterfaceBrowserTx m_tfInterface;

        /// <summary>Sonet/SDH Tx browser.</summary>
        private readonly ITFSonetSdhBrowserTx m_tfSonetSdh;

        /// <summary>Pattern (PRBS, User, Fixed) Tx browser.</summary>
        private readonly ITFPatternBrowserTx m_tfPattern;

        /// <summary>Interconnect ID.</summary>
        private readonly IDbObjectID m_connectorInterfaceInterconnectID;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTSonetSdhBertFeatureBrowserTx" /> class.
        /// </summary>
        /// <param name="tfConnector">The TFConnector.</param>
        /// <param name="tfInterface">The TFInterface.</param>
        /// <param name="tfSonetSdh">The TFSonetSdh.</param>
        /// <param name="tfPattern">The TFPattern.</param>
        /// <param name="connectorInterfaceInterconnectID">The connectorInterfaceInterconnectID.</param> 
        internal TTSonetSdhBertFeatureBrowserTx(ITFConnectorBrowserTx tfConnector, ITFInterfaceBrowserTx tfInterface, ITFSonetSdhBrowserTx tfSonetSdh, ITFPatternBrowserTx tfPattern, IDbObjectID connectorInterfaceInterconnectID)
        {
            // References are stored as given without null checks; in the transparent topology they
            // come from the Tx-side template, in single topologies from the shared one.
            m_tfConnector = tfConnector;
            m_tfInterface = tfInterface;
            m_tfSonetSdh = tfSonetSdh;
            // The pattern browser here drives the transmitted test sequence that the Rx pattern
            // browser checks.
            m_tfPattern = tfPattern;
            // In the transparent topology this ID comes from the Tx template and may differ from
            // the one the Rx browser holds.
            m_connectorInterfaceInterconnectID = connectorInterfaceInterconnectID;
        }

        /// <summary>
        /// Gets the Connector (note template topology) Tx browser.
        /// </summary>
        ITFConnectorBrowserTx ITTSonetSdhBertFeatureBrowserTx.Connector
        {
            get { return m_tfConnector; }
        }

        /// <summary>
        /// Gets the Interface (note template topology) Tx browser.
        /// </summary>
        ITFInterfaceBrowserTx ITTSonetSdhBertFeatureBrowserTx.Interface
        {
            get { return m_tfInterface; }
        }

        /// <summary>
        /// Gets the SonetSdh browser.
        /// </summary>
        ITFSonetSdhBrowserTx ITTSonetSdhBertFeatureBrowserTx.SonetSdh
        {
            get { return m_tfSonetSdh; }
        }

        /// <summary>
        /// Gets the Pattern (PRBS, User, Fixed) browser.
        /// </summary>
        ITFPatternBrowserTx ITTSonetSdhBertFeatureBrowserTx.Pattern
        {
            get { return m_tfPattern; }
        }

        /// <summary>
        /// Gets the ConnectorInterfaceInterconnect ID.
        /// </summary>
        IDbObjectID ITTSonetSdhBertFeatureBrowserTx.ConnectorInterfaceInterconnectID
        {
            get { return m_connectorInterfaceInterconnectID; }
        }
    }
}
