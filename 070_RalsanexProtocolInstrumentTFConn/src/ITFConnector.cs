using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector 
{
    /// <summary>
    /// The Interface Provides methods to manage the connector automation module.
    /// </summary>
	public interface ITFConnector : ITestFeature, ITestSetupElement, ISaveAndLoadElement
    {
		/// <summary>
		/// This property returns the Connector browser for controlling the connector.
		/// </summary>
		ITFConnectorBrowserTx BrowserTx { get; }

        /// <summary>
        /// This property returns the Connector browser for controlling the connector.
        /// </summary>
        ITFConnectorBrowserRx BrowserRx { get; }

        /// <summary>
        /// This property returns the Connector browser for controlling the connector.
        /// </summary>
        ITFConnectorBrowserRx BrowserRx2 { get; }

        /// <summary>
        /// This method enable/disable dual port Rx TF connector.
        /// </summary>
        void DualRxTestAppEnable(bool dualRxEnable);

    }
}
