using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application presenter with access to application model properties
    /// for a test that contains a DSN or PDH in mux or a drop and insert configuration
    /// and mux payload definition.
    /// </summary>
    public interface IDualRxMuxedSetupModelProvider : IModelProvider
    {
        /// <summary>
        /// Gets the DSN or PDH tx/rx setup model provider.
        /// </summary>
        /// <value>
        /// The DSN or PDH tx/rx setup model provider.
        /// </value>
        IDsnPdhTxRxSetupModelProvider DsnPdhTxRxSetupModelProvider { get; }

        /// <summary>
        /// Gets the DSN or PDH connector setup model provider.
        /// </summary>
        /// <value>
        /// The connector setup model provider.
        /// </value>
        IConnectorTxRxSetupModelProvider ConnectorTxRxSetupModelProvider { get; }

        /// <summary>
        /// Gets the ds0 fractional configuration report model provider.
        /// </summary>
        IDs0FractionalConfigurationReportModelProvider Ds0FractionalConfigReportModelProvider { get; }

        #region E0 support
        /// <summary>
        /// Gets the e0 fractional configuration report model provider.
        /// </summary>
        IE0FractionalConfigurationReportModelProvider E0FractionalConfigReportModelProvider { get; }
        #endregion
    }
}
