/*
 * Typed factory for the SONET/SDH interface page presenters. It builds coupled, Tx, Rx and through
 * interface configuration presenters, and coupled, Tx and Rx HOP/LOP presenters. Each creator
 * pairs a view with the model provider of the same variant.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface ISonetSdhInterfacePageAppControlPresenterFactory :
		IInterfacePageAppControlPresenterFactory, ITypedFactory
	{
		/// <summary>
		/// The coupled and through creators take one transmit-receive connector provider, while the
		/// Tx and Rx creators take direction-specific providers plus an interface configuration
		/// layout parameter.
		/// </summary>
		CoupledInterfaceConfigurationPresenter CreateCoupledElectricalInterfaceConfigurationPresenter(
			ICoupledElectricalInterfaceConfigurationControlView view,
			IConnectorTxRxSetupModelProvider modelProvider);

		TxInterfaceConfigurationPresenter CreateTxInterfaceConfigurationPresenter(
			ITxInterfaceConfigurationControlView view, IConnectorTxSetupModelProvider modelProvider, 
			IInterfaceConfigurationLayoutParam layoutParam);

		RxInterfaceConfigurationPresenter CreateRxInterfaceConfigurationPresenter(
			IRxInterfaceConfigurationControlView view, IConnectorRxSetupModelProvider modelProvider,
			IInterfaceConfigurationLayoutParam layoutParam);

		ThroughInterfaceConfigurationPresenter CreateThroughInterfaceConfigurationPresenter(
			IThroughInterfaceConfigurationControlView view,
			IConnectorTxRxSetupModelProvider modelProvider);

		/// <summary>
		/// All three HOP/LOP creators take the same view type, so the variant is fixed by which
		/// creator is called and by its model provider type.
		/// </summary>
		HopLopCoupledInterfaceConfigurationPresenter CreateCoupledHopLopControlPresenter(IHopLopInterfaceConfigurationControlView view, IHopLopCoupledInterfaceConfigurationModelProvider modelProvider);
		HopLopTxInterfaceConfigurationPresenter CreateTxHopLopControlPresenter(IHopLopInterfaceConfigurationControlView view, IHopLopTxInterfaceConfigurationModelProvider modelProvider);
		HopLopRxInterfaceConfigurationPresenter CreateRxHopLopControlPresenter(IHopLopInterfaceConfigurationControlView view, IHopLopRxInterfaceConfigurationModelProvider modelProvider);

	}
}
