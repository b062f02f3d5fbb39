/*
 * Builds the presenter for a bit-oriented message view and uses the layout's receive and transmit
 * mappings to decide which sides get a child presenter. Each side whose mapping is Ds1 or Ds3Ds1
 * gets a child from the factory, bound to that side of the view, and the view's mode is then set
 * to match. The model connect, disconnect and view-item registration hooks are sealed and do
 * nothing here.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class FdlBitOrientedMessagesPresenter
        : DbModelApplicationViewPresenter
    {
        #region Private

        private IFdlBitOrientedMessagesView View { get; set; }
        /// <summary>
        /// Read only in the constructor of this class, where its two mappings choose the child
        /// presenters.
        /// </summary>
        private IFdlLayoutParam LayoutParam { get; set; }
        
        #endregion

        #region Public

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelProvider"></param>
        /// <param name="layoutParam"></param>
        /// <param name="presenterFactory"></param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        public FdlBitOrientedMessagesPresenter(
            IFdlBitOrientedMessagesView view,
            IFdlBitOrientedMessagesModelProvider modelProvider,
            IFdlLayoutParam layoutParam,
            IFdlBitOrientedMessagesPresenterFactory presenterFactory,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            View = view;
            LayoutParam = layoutParam;
            // Both is just the start value: it stays if both sides qualify, and also if neither
            // does, in which case no child is registered.
            TransmissionDirection direction = TransmissionDirection.Both;

            if (LayoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds1 ||
                LayoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1)
            {
                // The receive child is bound to the view's Rx part, and direction narrows to Rx
                // until the transmit check runs.
                RegisterChildPresenter(presenterFactory.CreateRxPresenter(View.Rx));
                direction = TransmissionDirection.Rx;
            }

            if (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1 ||
                LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1)
            {
                RegisterChildPresenter(presenterFactory.CreateTxPresenter(View.Tx));
                 // Combines with the receive result: Rx plus Tx gives Both, while the start value
                 // Both (receive not mapped) gives Tx.
                 direction = (direction == TransmissionDirection.Rx) ? TransmissionDirection.Both : TransmissionDirection.Tx;
            }

            // Mode is set once, after both checks, so it reflects the two mappings together.
            View.Mode = direction;
        }

        #endregion

        #region IDsnPdhPresenterController Implementation

        /// <summary>
        /// Perform DSN/PDH controller primary ViewItem re-registration.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Sealed and empty, so classes deriving from this presenter cannot replace this hook;
            // the same holds for the connect and disconnect hooks below.
            return;
        }

        /// <summary>
        /// Connect models at end of Connect.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            return;
        }

        /// <summary>
        /// Disconnect models at start of Disconnect.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            return;
        }

        #endregion
    }
}
