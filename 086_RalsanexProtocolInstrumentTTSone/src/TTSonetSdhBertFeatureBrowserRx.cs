namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

    /// <summary>
    /// Rx feature browser provides access to all available settings for a Rx channel.
    /// </summary>
    internal class TTSonetSdhBertFeatureBrowserRx : ITTSonetSdhBertFeatureBrowserRx
    {
        /// <summary>Connector (note template topology) Rx browser. </summary>
        private readonly ITFConnectorBrowserRx m_tfConnector;

        /// <summary>Interface (note template topology) Rx browser. </summary>
        private readonly ITFInterfaceBrowserRx m_tfInterface;

        /// <summary>Sonet/SDH Rx browser.</summary>
        private readonly ITFSonetSdhBrowserRx m_tfSonetSdh;

        /// <summary>Pattern (PRBS, User, Fixed) Rx browser.</summary>
        private readonly ITFPatternBrowserRx m_tfPattern;

        /// <summary>Interconnect ID.</summary>
        private readonly IDbObjectID m_connectorInterfaceInterconnectID;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTSonetSdhBertFeatureBrowserRx" /> class.
        /// </summary>
        /// <param name="tfConnector">The TFConnector.</param>
        /// <param name="tfInterface">The TFInterface.</param>
        /// <param name="tfSonetSdh">The TFSonetSdh.</param>
        /// <param name="tfPattern">The TFPattern.</param>
        /// <param name="connectorInterfaceInterconnectID">The connectorInterfaceInterconnectID.</param> 
        internal TTSonetSdhBertFeatureBrowserRx(ITFConnectorBrowserRx tfConnector, ITFInterfaceBrowserRx tfInterface, ITFSonetSdhBrowserRx tfSonetSdh, ITFPatternBrowserRx tfPattern, IDbObjectID connectorInterfaceInterconnectID)
        {
            // References are stored as given without null checks; in the transparent topology they
            // come from the Rx-side template, in single topologies from the shared one.
            m_tfConnector = tfConnector;
            m_tfInterface = tfInterface;
            m_tfSonetSdh = tfSonetSdh;
            // Unlike the NI/CSU browser, this one exposes a pattern browser and a SONET/SDH layer
            // instead of a DSN/PDH layer.
            m_tfPattern = tfPattern;
            // In the transparent topology this ID comes from the Rx template and may differ from
            // the one the Tx browser holds.
            m_connectorInterfaceInterconnectID = connectorInterfaceInterconnectID;
        }

        /// <summary>
        /// Gets the Connector (note template topology) Rx browser.
        /// </summary>
        ITFConnectorBrowserRx ITTSonetSdhBertFeatureBrowserRx.Connector
        {
            get { return m_tfConnector; }
        }

        /// <summary>
        /// Gets the Interface (note template topology) Rx browser.
        /// </summary>
        ITFInterfaceBrowserRx ITTSonetSdhBertFeatureBrowserRx.Interface
        {
            get { return m_tfInterface; }
        }

        /// <summary>
        /// Gets the SonetSdh browser.
        /// </summary>
        ITFSonetSdhBrowserRx ITTSonetSdhBertFeatureBrowserRx.SonetSdh
        {
            get { return m_tfSonetSdh; }
        }

        /// <summary>
        /// Gets the Pattern (PRBS, User, Fixed) browser.
        /// </summary>
        ITFPatternBrowserRx ITTSonetSdhBertFeatureBrowserRx.Pattern
        {
            get { return m_tfPattern; }
        }

        /// <summary>
        /// Gets the ConnectorInterfaceInterconnect ID.
        /// </summary>
        IDbObjectID ITTSonetSdhBertFeatureBrowserRx.ConnectorInterfaceInterconnectID
        {
            get { return m_connectorInterfaceInterconnectID; }
        }
    }
}
