/*
 * Sets up the FEAC screen from its layout parameters. The constructor passes the receive and
 * transmit mappings to the view. It then creates a child presenter for each direction through the
 * presenter factory, but only when that direction's mapping is Ds3, Ds3Ds1 or Ds3E1; any other
 * mapping leaves that direction without a child presenter.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class FeacViewPresenter : DbModelApplicationViewPresenter
    {
        #region Private Properties

        private IFeacView View { get; set; }

        private IFeacViewLayoutParam LayoutParam { get; set; }

        private IFeacPresenterFactory PresenterFactory { get; set; }

        #endregion Private Properties

        #region Constructors

        public FeacViewPresenter(IFeacView view, IFeacViewLayoutParam layoutParam, IFeacViewModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            IFeacPresenterFactory presenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The model provider is neither checked nor stored; view, layout parameters and
            // presenter factory are the ones required here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            View = view;
            LayoutParam = layoutParam;
            PresenterFactory = presenterFactory;

            // The view receives both mappings before View.Rx and View.Tx are read for the child
            // presenters.
            View.UpdateView(layoutParam.DsnPdhMappingRx, layoutParam.DsnPdhMappingTx);

            if (LayoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3
                || LayoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1
                || LayoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1)
                RegisterChildPresenter(PresenterFactory.CreateRxPresenter(View.Rx));

            if (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3
                || LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1
                || LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1)
                RegisterChildPresenter(PresenterFactory.CreateTxPresenter(View.Tx));
        }

        #endregion Constructors

        #region Renderer Overrides

        /// <summary>
        /// This presenter binds no view items of its own.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
        }

        #endregion Renderer Overrides
    }
}
