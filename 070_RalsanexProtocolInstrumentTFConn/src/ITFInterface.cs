using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// The Interface Provides methods to manage Test Feature Interface instance .
    /// </summary>
	public interface ITFInterface : ITestFeature, ITestSetupElement, ISaveAndLoadElement
	{
        /// <summary>
        /// This method return generic interface TF browser to control the Interface parameters.
        /// </summary>
        /// <returns>Interface browser instance</returns>
        ITFInterfaceBrowser Browser { get; }

        /// <summary>
        /// This method return interface TF Tx browser to control the Interface parameters.
        /// </summary>
        /// <returns>Interface Tx browser instance</returns>
        ITFInterfaceBrowserTx BrowserTx { get; }

        /// <summary>
        /// This method return interface TF Rx browser to control the Interface parameters.
        /// </summary>
        /// <returns>Interface Rx browser instance</returns>
        ITFInterfaceBrowserRx BrowserRx { get; }

        /// <summary>
        /// This method return interface TF Rx2 browser to control the Interface parameters.
        /// </summary>
        /// <returns>Interface Rx2 browser instance</returns>
        ITFInterfaceBrowserRx BrowserRx2 { get; }

        /// <summary>
        /// This method disable interfacetype (Eg:CFP2-ACO, CFP2-DCO, CXP28, CXP56, CDAUI-16, CDAUI-8 ...)
        /// if it is not allowed as per 3rd level mixed operator settings
        /// </summary>
        /// <param name="mixedInterface"> interface to check </param>
        void DisableNotAllowedInterfaces(InterfaceType mixedInterface);
	}
}
