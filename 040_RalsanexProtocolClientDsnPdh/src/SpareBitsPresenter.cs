using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Container presenter of the spare bits page: builds the transmit and receive child presenters
    /// for the directions whose mapping carries a PDH layer, and shows those panels.
    /// </summary>
    public class SpareBitsPresenter : DbModelApplicationViewPresenter
    {
        public SpareBitsPresenter(ISpareBitsView view, ISpareBitsViewLayoutParam layoutParam, ISpareBitsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            ISpareBitsViewPresenterFactory presenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            bool rx = DsnPdhUtil.ContainsPdh(layoutParam.DsnPdhMappingRx);
            bool tx = DsnPdhUtil.ContainsPdh(layoutParam.DsnPdhMappingTx);
            view.Direction = rx && tx ? TransmissionDirection.Both : (rx ? TransmissionDirection.Rx : TransmissionDirection.Tx);

            if (rx)
                RegisterChildPresenter(presenterFactory.CreateSpareBitsRxPresenter(view.RxView));
            if (tx)
                RegisterChildPresenter(presenterFactory.CreateSpareBitsTxPresenter(view.TxView));
        }

        /// <summary>
        /// Nothing to bind here; the child presenters bind their own views.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
        }
    }
}
