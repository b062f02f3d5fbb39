/*
 * Reuses the whole registration, subscription and end-of-delivery flow of the receive presenter.
 * The only change is the direction value pushed to the view, which becomes Both instead of Rx.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopLopCoupledInterfaceConfigurationPresenter : HopLopRxInterfaceConfigurationPresenter
    {
        #region Construction

        public HopLopCoupledInterfaceConfigurationPresenter(
            IHopLopInterfaceConfigurationControlView view,
            IHopLopRxInterfaceConfigurationModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // Runs after the base constructor's Rx assignment and replaces it.
            TransmissionDirection = TransmissionDirection.Both;
        }
        #endregion
    }
}
