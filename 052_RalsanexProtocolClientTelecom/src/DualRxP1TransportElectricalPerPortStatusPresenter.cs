/*
 * Electrical per-port status presenter for the first port of a dual-receiver setup, built on the
 * Rx electrical presenter and changing only the port label set when the view connects.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DualRxP1TransportElectricalPerPortStatusPresenter : RxTransportElectricalPerPortStatusPresenter
    {
        #region Fields

        /// <summary>
        /// Stored after the null check, although only the label call below is made in this class.
        /// </summary>
        private readonly ITransportElectricalPerPortStatusView m_transportElectricalPerPortStatusView;

        #endregion

        public DualRxP1TransportElectricalPerPortStatusPresenter(ITransportElectricalPerPortStatusView view, ICoupledElectricalTransportPerPortStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            
            m_transportElectricalPerPortStatusView = view;
        }

        #region PerPortStatusPresenter.OnApplicationConnectView(), OnApplicationDisconnectView()

        protected sealed override void OnElectricalTransportPerPortStatusConnectView()
        {
            // Labels the port as the main position in the Tx direction. The third argument is
            // passed as true to the base label helper.
            SetPortDirectionLabel(PortPosition.Main, TransmissionDirection.Tx, true);
        }

        #endregion
    }
}
