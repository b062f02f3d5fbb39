/*
 * Drives the DS1 dual-receive zoom-in box view. It stores the view, model provider and layout
 * parameters, and builds one child presenter for each of the four condensed readouts, pairing each
 * port's alarm and error view with the matching model provider. Construction registers the
 * children at once, so the view's child view properties must already hold their controls when the
 * presenter is created. On connecting the view it attaches the layout's show-view action to the
 * zoom box; on connecting models it sets the box caption from the globalization processor; on
 * disconnecting the view it clears the action again.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class Ds1DualRxAlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {

        #region Private fields
        /// <summary>
        /// Source of the four child presenters, used during construction by
        /// RegisterChildPresenters.
        /// </summary>
        readonly IDs1DualRxAlarmsErrorsZoomInBoxPresenterFactory m_presenterFactory;

        #endregion

        #region Construction/Destruction

        public Ds1DualRxAlarmsErrorsZoomInBoxPresenter(IDs1DualRxAlarmsErrorsZoomInBoxView view,
           IDs1DualRxAlarmsErrorsZoomInBoxModelProvider modelProvider,
           IModelDistributionManagerFactory modelDistributionManager,
           IViewItemPresenterFactory viewItemPresenterFactory,
           IDs1DualRxAlarmsErrorsZoomInBoxPresenterFactory presenterFactory,
           IDs1DualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            #region 0. Check params

            // View, model provider, layout and factory are checked before any of them is stored or
            // used; the model distribution manager and view item presenter factory go straight to
            // the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            #endregion

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_presenterFactory = presenterFactory;

            // Runs last, after all four stored values are set, because it reads View,
            // ModelProvider and m_presenterFactory.
            RegisterChildPresenters();
        }

        #endregion

        #region Properties

        private IDs1DualRxAlarmsErrorsZoomInBoxView View { get; set; }
        private IDs1DualRxAlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private IDs1DualRxAlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        #endregion
        #region DbModelApplicationViewPresenter Members


        protected sealed override void OnApplicationConnectView()
        {
            // The action comes from the zoom-in box entry of the layout parameters and is removed
            // again in OnApplicationDisconnectView.
            View.Ds1DualRxZoomBox.Action = LayoutParam.Ds1DualRxZoomInBoxLayoutParam.ShowViewAction;
        }

        protected override void OnApplicationConnectModels()
        {
            // Only the caption is set here when models connect; the readout contents are left to
            // the child presenters.
            View.Ds1DualRxZoomBox.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
        }

        protected override void OnApplicationDisconnectView()
        {
            // Clearing the action undoes the connect step, so the box holds no action while
            // disconnected.
            View.Ds1DualRxZoomBox.Action = null;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Each factory call gets a view and a model provider for the same port and kind, with the
        /// P1 pair first and then P2.
        /// </summary>
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_presenterFactory.CreateDS1AlarmsCondensedPresenterP1(View.DS1AlarmsP1View, ModelProvider.DS1AlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateDS1ErrorsCondensedPresenterP1(View.DS1ErrorsP1View, ModelProvider.DS1ErrorsModelProviderP1));

            RegisterChildPresenter(m_presenterFactory.CreateDS1AlarmsCondensedPresenterP2(View.DS1AlarmsP2View, ModelProvider.DS1AlarmsModelProviderP2));
            RegisterChildPresenter(m_presenterFactory.CreateDS1ErrorsCondensedPresenterP2(View.DS1ErrorsP2View, ModelProvider.DS1ErrorsModelProviderP2));
        }
        #endregion

    }
}
