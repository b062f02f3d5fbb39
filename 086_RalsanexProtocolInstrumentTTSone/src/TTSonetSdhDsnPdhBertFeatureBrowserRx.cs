using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFConnector;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFHelperConnectorDsn;
using Ralsanex.Protocol.Instrument.TFHelperConnectorSonet;
using Ralsanex.Protocol.Instrument.TFHelperDsnPattern;
using Ralsanex.Protocol.Instrument.TFHelperSonetPattern;
using Ralsanex.Protocol.Instrument.TFHelperSonetSdhDsnPdh;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFPattern;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    /// <summary>
    /// Implements a remote object for the <see cref="ITTSonetSdhDsnPdhBertFeatureBrowserRx"/>
    /// </summary>
    internal class TTSonetSdhDsnPdhBertFeatureBrowserRx : ITTSonetSdhDsnPdhBertFeatureBrowserRx
    {
        /// <summary>
        /// Each field is set once in the constructor and never reassigned, so a browser keeps the
        /// feature views it was built with.
        /// </summary>
        private readonly ITFConnectorBrowserRx m_tfConnector;
        private readonly ITFInterfaceBrowserRx m_tfInterface;
        private readonly ITFSonetSdhBrowserRx m_tfSonetSdh;
        private readonly ITFDsnPdhBrowserRx m_tfDsnPdh;
        private readonly ITFPatternBrowserRx m_tfPattern;
        /// <summary>
        /// The same ID is handed to the transmit and receive browsers made from one template, so
        /// both sides name the same interconnect object.
        /// </summary>
        private readonly IDbObjectID m_connectorInterfaceInterconnectID;

        /// <summary>
        /// Creates a new instance of the <see cref="TTSonetSdhDsnPdhBertFeatureBrowserRx"/> class.
        /// </summary>
        /// <param name="tfConnector">Provides access to the base class <see cref="TFConnector"/>.</param>
        /// <param name="tfInterface">Provides access to the base class <see cref="TFInterface"/>.</param>
        /// <param name="tfSonetSdh">Provides access to the base class <see cref="TFSonetSdh"/>.</param>
        /// <param name="tfDsnPdh">Provides access to the base class <see cref="TFDsnPdh"/>.</param>
        /// <param name="tfPattern">Provides access to the base class <see cref="TFPattern"/>.</param>
        /// <param name="connectorInterfaceInterconnectID">The ID of the DB object build by <see cref="TFHelperConnectorSonet"/> and  <see cref="TFHelperConnectorDsn"/>.</param>
        internal TTSonetSdhDsnPdhBertFeatureBrowserRx(ITFConnectorBrowserRx tfConnector, ITFInterfaceBrowserRx tfInterface, ITFSonetSdhBrowserRx tfSonetSdh, ITFDsnPdhBrowserRx tfDsnPdh, ITFPatternBrowserRx tfPattern,
        IDbObjectID connectorInterfaceInterconnectID)
        {
            // No argument is checked here; a null passes straight through and shows up only when
            // the matching property is read.
            m_tfConnector = tfConnector;
            m_tfInterface = tfInterface;
            m_tfSonetSdh = tfSonetSdh;
            m_tfDsnPdh = tfDsnPdh;
            m_tfPattern = tfPattern;
            m_connectorInterfaceInterconnectID = connectorInterfaceInterconnectID;
        }

        #region Implementation of ITFConnectorBrowserRx
        /// <summary>
        /// Provides access to the base class <see cref="TFConnector"/>.
        /// </summary>
        ITFConnectorBrowserRx ITTSonetSdhDsnPdhBertFeatureBrowserRx.Connector
        {
            // Returns the stored receive view as it is; each read yields the same instance.
            get { return m_tfConnector; }
        }
        #endregion

        #region Implementation of ITFInterfaceBrowserRx
        /// <summary>
        /// Provides access to the base class <see cref="TFInterface"/>.
        /// </summary>
        ITFInterfaceBrowserRx ITTSonetSdhDsnPdhBertFeatureBrowserRx.Interface
        {
            get { return m_tfInterface; }
        }
        #endregion

        #region Implementation of ITFSonetSdhBrowserRx
        /// <summary>
        /// SONET/SDH receive settings, reachable only through the interface since the property is
        /// implemented explicitly.
        /// </summary>
        ITFSonetSdhBrowserRx ITTSonetSdhDsnPdhBertFeatureBrowserRx.SonetSdh
        {
            get { return m_tfSonetSdh; }
        }
        #endregion

        #region Implementation of ITFDsnBrowserRx
        /// <summary>
        /// DSn/PDH receive settings; this class exposes both line families side by side so one view
        /// covers either kind of line.
        /// </summary>
        ITFDsnPdhBrowserRx ITTSonetSdhDsnPdhBertFeatureBrowserRx.DsnPdh
        {
            get { return m_tfDsnPdh; }
        }
        #endregion

        #region Implementation of ITFPatternBrowserRx
        /// <summary>
        /// Pattern receive settings used by the bit-error-rate check.
        /// </summary>
        ITFPatternBrowserRx ITTSonetSdhDsnPdhBertFeatureBrowserRx.Pattern
        {
            get { return m_tfPattern; }
        }
        #endregion

        #region Implementation of ITTSonetDsnPdhBrowserRx
        /// <summary>
        /// Exposes the interconnect ID given at construction, shared with the transmit browser from
        /// the same template.
        /// </summary>
        IDbObjectID ITTSonetSdhDsnPdhBertFeatureBrowserRx.ConnectorInterfaceInterconnectID
        {
            get { return m_connectorInterfaceInterconnectID; }
        }
        #endregion

    }
}
