namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

    /// <summary>
    /// Tx feature browser provides access to all available settings for a Tx channel.
    /// </summary>
    internal class TTNiCsuEmulationFeatureBrowserTx : ITTNiCsuEmulationFeatureBrowserTx
    {
        /// <summary>Connector (note template topology) Tx browser. </summary>
        private readonly ITFConnectorBrowserTx m_tfConnector;

        /// <summary>Interface (note template topology) Tx browser. </summary>
        private readonly ITFInterfaceBrowserTx m_tfInterface;

        /// <summary>Dsn Pdh Tx browser.</summary>
        private readonly ITFDsnPdhBrowserTx m_tfDsnPdh;

        /// <summary>Interconnect ID.</summary>
        private readonly IDbObjectID m_connectorInterfaceInterconnectID;

        /// <summary>External timing object.</summary>
        private readonly ITAExternalTimingTx m_taExternalTimingTx;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTNiCsuEmulationFeatureBrowserTx" /> class.
        /// </summary>
        /// <param name="tfConnector">The TFConnector.</param>
        /// <param name="tfInterface">The TFInterface.</param>
        /// <param name="tfDsnPdh">The DsnPdhBrowser.</param>
        /// <param name="connectorInterfaceInterconnectID">The connectorInterfaceInterconnectID.</param>
        /// <param name="taExternalTimingTx">External timing object.</param>
        internal TTNiCsuEmulationFeatureBrowserTx(ITFConnectorBrowserTx tfConnector, ITFInterfaceBrowserTx tfInterface, ITFDsnPdhBrowserTx tfDsnPdh, IDbObjectID connectorInterfaceInterconnectID, ITAExternalTimingTx taExternalTimingTx)
        {
            // References are stored as given without null checks; the getters pass them through
            // unchanged.
            m_tfConnector = tfConnector;
            m_tfInterface = tfInterface;
            m_tfDsnPdh = tfDsnPdh;
            // The interconnect ID is shared with the Rx browser, which ties both directions to one
            // connector-interface pairing.
            m_connectorInterfaceInterconnectID = connectorInterfaceInterconnectID;
            // The same external timing object as the setup control is held, so settings made here
            // act on the template's object directly.
            m_taExternalTimingTx = taExternalTimingTx; 
        }

        /// <summary>
        /// Gets the Connector (note template topology) Tx browser.
        /// </summary>
        ITFConnectorBrowserTx ITTNiCsuEmulationFeatureBrowserTx.Connector
        {
            get { return m_tfConnector; }
        }

        /// <summary>
        /// Gets the Interface (note template topology) Tx browser.
        /// </summary>
        ITFInterfaceBrowserTx ITTNiCsuEmulationFeatureBrowserTx.Interface
        {
            get { return m_tfInterface; }
        }

        /// <summary>
        /// Gets the Tx DSN/PDH browser.
        /// </summary>
        ITFDsnPdhBrowserTx ITTNiCsuEmulationFeatureBrowserTx.DsnPdh
        {
            get { return m_tfDsnPdh; }
        }

        /// <summary>
        /// Gets the ConnectorInterfaceInterconnect ID.
        /// </summary>
        IDbObjectID ITTNiCsuEmulationFeatureBrowserTx.ConnectorInterfaceInterconnectID
        {
            get { return m_connectorInterfaceInterconnectID; }
        }

        /// <summary>
        /// Gets the ExternalTimingTx object.
        /// </summary>
        ITAExternalTimingTx ITTNiCsuEmulationFeatureBrowserTx.ExternalTimingTx
        {
            get { return m_taExternalTimingTx; }
        }
    }
}
