using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Test Feature Factory to create, manage and configure the TF interface.
	/// </summary>
	public interface IInterfaceFactory : ITestFeatureFactory
	{
		/// <summary>
		/// This method creates a <see cref="ITFInterface"/> instance that is returned as <see cref="ITestFeature"/>.
		/// </summary>
		/// <param name="direction">transmission direction TX or RX</param>
		/// <returns><see cref="ITestFeature"/> specific instance</returns>
		ITestFeature CreateTestFeatureInstance(TransmissionDirection direction);

		/// <summary>
		/// This method returns The <see cref="ITestCanvasNodeId"/> for Test feature dedicated specified interface type.
		/// </summary>
		/// <returns><see cref="ITestCanvasNodeId"/></returns>
		ITestCanvasNodeId NodeId(InterfaceType interfaceType);
		
		/// <summary>
		/// This property will return List of Interface Type with supported Interface Lane configuration type. 
		/// </summary>
		/// <returns>Array of Interface Type with supported Interface Lane</returns>
		InterfaceType[] ConfigList { get; }

		/// <summary>
		/// This method creates the front panel browser for the tf interface.
		/// </summary>
		/// <returns><see cref="ITFInterfaceBrowser"/></returns>
		/// <param name="testFeature"> </param>
		ITFInterfaceBrowser CreateTestFeatureBrowser(ITestFeature testFeature);

		/// <summary>
		/// This method creates the front panel Tx browser for the tf interface.
		/// </summary>
		/// <returns><see cref="ITFInterfaceBrowserTx"/></returns>
		/// <param name="testFeature"> </param>
		ITFInterfaceBrowserTx CreateTestFeatureBrowserTx(ITestFeature testFeature);

		/// <summary>
		/// This method creates the front panel Rx browser for the tf interface.
		/// </summary>
		/// <returns><see cref="ITFInterfaceBrowserRx"/></returns>
		/// <param name="testFeature"> </param>
		ITFInterfaceBrowserRx CreateTestFeatureBrowserRx(ITestFeature testFeature);

	}
}
