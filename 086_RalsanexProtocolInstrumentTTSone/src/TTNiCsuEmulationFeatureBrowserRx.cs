namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

    /// <summary>
    /// Rx feature browser provides access to all available settings for a Rx channel.
    /// </summary>
    internal class TTNiCsuEmulationFeatureBrowserRx : ITTNiCsuEmulationFeatureBrowserRx
    {
        /// <summary>Connector (note template topology) Rx browser. </summary>
        private readonly ITFConnectorBrowserRx m_tfConnector;

        /// <summary>Interface (note template topology) Rx browser. </summary>
        private readonly ITFInterfaceBrowserRx m_tfInterface;

        /// <summary>DSN/PDH Rx browser.</summary>
        private readonly ITFDsnPdhBrowserRx m_tfDsnPdh;

        /// <summary>Interconnect ID.</summary>
        private readonly IDbObjectID m_connectorInterfaceInterconnectID;

        /// <summary>Automatic Signal detection object.</summary>
        private readonly ITASignalAutoDetect m_taSignalAutoDetect;

        /// <summary>DSN/PDH persistent settings object.</summary>
        private readonly ITADsnPdhPersistentSettings m_taDsnPdhPersistentSettings;

        /// <summary>External timing reference object.</summary>
        private readonly ITAExternalTimingRx m_taExternalTimingRx;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTNiCsuEmulationFeatureBrowserRx" /> class.
        /// </summary>
        /// <param name="tfConnector">The TFConnector.</param>
        /// <param name="tfInterface">The TFInterface.</param>
        /// <param name="tfDsnPdh">The TFDsnPdh.</param>
        /// <param name="connectorInterfaceInterconnectID">The connectorInterfaceInterconnectID.</param>
        /// <param name="taSignalAutoDetect">The TASignalAutoDetect.</param>
        /// <param name="taDsnPdhPersistentSettings">The TADsnPdhPersistentSettings.</param>
        /// <param name="taExternalTimingRx">The TAExternalTimingRx.</param>
        internal TTNiCsuEmulationFeatureBrowserRx(ITFConnectorBrowserRx tfConnector, ITFInterfaceBrowserRx tfInterface, ITFDsnPdhBrowserRx tfDsnPdh, IDbObjectID connectorInterfaceInterconnectID, ITASignalAutoDetect taSignalAutoDetect, ITADsnPdhPersistentSettings taDsnPdhPersistentSettings, ITAExternalTimingRx taExternalTimingRx)
        {
            // The browser stores the references it is given and does no null checks, so every
            // getter may return null if the caller passed null.
            m_tfConnector = tfConnector;
            m_tfInterface = tfInterface;
            m_tfDsnPdh = tfDsnPdh;
            m_connectorInterfaceInterconnectID = connectorInterfaceInterconnectID;
            // Auto detection and persistent settings are exposed only on the Rx side, since they
            // concern the received signal.
            m_taSignalAutoDetect = taSignalAutoDetect;
            m_taDsnPdhPersistentSettings = taDsnPdhPersistentSettings;
            // The same timing object held by the setup control is shared, so changes made through
            // this browser act on the template's own object.
            m_taExternalTimingRx = taExternalTimingRx; 
        }

        /// <summary>
        /// Gets the Connector (note template topology) Rx browser.
        /// </summary>
        ITFConnectorBrowserRx ITTNiCsuEmulationFeatureBrowserRx.Connector
        {
            get { return m_tfConnector; }
        }

        /// <summary>
        /// Gets the Interface (note template topology) Rx browser.
        /// </summary>
        ITFInterfaceBrowserRx ITTNiCsuEmulationFeatureBrowserRx.Interface
        {
            get { return m_tfInterface; }
        }

        /// <summary>
        /// Gets the DsnPdh browser.
        /// </summary>
        ITFDsnPdhBrowserRx ITTNiCsuEmulationFeatureBrowserRx.DsnPdh
        {
            get { return m_tfDsnPdh; }
        }

        /// <summary>
        /// Gets the ConnectorInterfaceInterconnect ID.
        /// </summary>
        IDbObjectID ITTNiCsuEmulationFeatureBrowserRx.ConnectorInterfaceInterconnectID
        {
            // Rx and Tx browsers receive the same interconnect ID, so both directions resolve to
            // the same connector-interface pairing.
            get { return m_connectorInterfaceInterconnectID; }
        }

        /// <summary>
        /// Gets the SignalAutoDetect object.
        /// </summary>
        ITASignalAutoDetect ITTNiCsuEmulationFeatureBrowserRx.SignalAutoDetect
        {
            get { return m_taSignalAutoDetect; }
        }

        /// <summary>
        /// Gets the DsnPdhPersistentSettings object.
        /// </summary>
        ITADsnPdhPersistentSettings ITTNiCsuEmulationFeatureBrowserRx.DsnPdhPersistentSettings
        {
            get { return m_taDsnPdhPersistentSettings; }
        }

        /// <summary>
        /// Gets the ExternalTimingRx object.
        /// </summary>
        ITAExternalTimingRx ITTNiCsuEmulationFeatureBrowserRx.ExternalTimingRx
        {
            get { return m_taExternalTimingRx; }
        }
    }
}
