/*
 * Reuses the Rx HOP/LOP interface report presenter with a coupled model provider and marks its
 * transmission direction as both directions; all model handling, view-item wiring and layout
 * updates come from the base class.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class SonetSdhHopLopCoupledInterfaceConfigurationReportPresenter : SonetSdhHopLopRxInterfaceConfigurationReportPresenter
    {
        public SonetSdhHopLopCoupledInterfaceConfigurationReportPresenter
            (ISonetSdhHopLopInterfaceConfigurationReportSectionReportView view,
             ISonetSdhHopLopCoupledInterfaceConfigurationReportSectionReportModelProvider modelProvider,
             IModelDistributionManagerFactory modelDistributionManagerFactory,
             IViewItemPresenterFactory viewItemPresenterFactory) :
            base(view,  modelProvider,  modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // The base constructor has already set Rx, so this later assignment leaves the
            // direction as Both.
            TransmissionDirection = TransmissionDirection.Both;
        }
    }
}
