/*
 * Drives a layer selection button for the pattern (BERT) layer that offers two standards, G821 and
 * M2100 OOSM. When the view connects, it sets the labels and the two-button mode, hides both
 * warning icons and subscribes to the button's status change. When the view disconnects, it
 * removes that subscription. When models connect, it asks for instant delivery of the near-end
 * EPMS receive statistic for each standard. Each statistic shows or hides that standard's warning
 * icon according to whether the statistic is error free. Switching the button on asks the layout
 * parameter to load the pattern performance monitoring page.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        #region Constructors

        #region PatternPerformanceMonitoringLayerButtonPresenter

        public PatternPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view,
                                                                IPatternPerformanceMonitoringModelProvider modelProvider,
                                                                IPatternPerformanceMonitoringLayerButtonLayoutParam layoutParam,
                                                                IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // All three dependencies are required: the view and the model provider are used by the
            // connect methods and the handlers, and the layout parameter is used when the button
            // is switched on.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        #endregion

        #endregion

        #region Properties

        #region View

        private IEpmsLayerButtonView View { get; set; }

        #endregion

        #region ModelProvider

        private IPatternPerformanceMonitoringModelProvider ModelProvider { get; set; }

        #endregion

        #region LayoutParam

        private IPatternPerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }

        #endregion

        #endregion

        #region Methods

        #region OnRegisterViewItemPresenter

        /// <summary>
        /// Called when registering the view item presenters.
        /// </summary>
        sealed protected override void OnRegisterViewItemPresenter()
        {
        }

        #endregion

        #region OnApplicationConnectModels

        /// <summary>
        /// Called when connecting the models.
        /// </summary>
        sealed protected override void OnApplicationConnectModels()
        {
            // Instant delivery passes each new statistic to the handler without a tick of delay,
            // so the warning icon follows the latest near-end result for G821.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternEpmsG821IsmModelProvider.
                                EpmsStatisticRxNearEndID).To(OnEpmsStatisticRxG821NearEndReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternEpmsM2100OosmModelProvider.
                                EpmsStatisticRxNearEndID).To(OnEpmsStatisticRxM2100OosmNearEndReceivedHandler).At(DeliveryRate.Instant));
        }

        #endregion

        #region OnApplicationDisconnectModels

        /// <summary>
        /// Called when disconnecting the models.
        /// </summary>
        sealed protected override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region OnApplicationConnectView

        /// <summary>
        /// Called when connecting the views.
        /// </summary>
        sealed protected override void OnApplicationConnectView()
        {
            View.LayerNameViewItem.Text = Properties.LanguageResources.Bert;
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;
            // Both warning icons start hidden and stay that way until a statistic for their
            // standard arrives and is found to contain errors.
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;
            View.Standard1ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.G821;
            View.Standard2ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.M2100OOSM;

            // This subscription is paired with the removal in OnApplicationDisconnectView; without
            // that removal, the button would keep calling this presenter after the view had been
            // disconnected.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// Called when disconnecting the views.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }



        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            // Only a change to the on state loads the page; switching the button off does nothing
            // here.
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadPatternPerformanceMonitoringPage();
            }
        }

        #endregion

        #region OnEpmsStatisticRxG821NearEndReceivedHandler

        private void OnEpmsStatisticRxG821NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            // Data that is not an EPMS receive statistic gives null and is ignored, which leaves
            // the icon in its last state.
            IDbEpmsStatisticRx epmsStatistic = data as IDbEpmsStatisticRx;

            if (epmsStatistic != null)
            {
                // The icon is the inverse of the error-free test: if IsPmErrorFree returns false,
                // Visible becomes true and the warning is shown.
                View.WarningStandard1IconViewItem.Visible = !ProtocolUtil.IsPmErrorFree(epmsStatistic);

            }
        }
        #endregion

        #region OnEpmsStatisticRxM2100OosmNearEndReceivedHandler

        private void OnEpmsStatisticRxM2100OosmNearEndReceivedHandler(IModelID id, IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatistic = data as IDbEpmsStatisticRx;

            if (epmsStatistic != null)
            {
                // Uses the same rule as the G821 handler but sets the second standard's icon,
                // which matches Standard2ViewItem being labelled M2100 OOSM.
                View.WarningStandard2IconViewItem.Visible = !ProtocolUtil.IsPmErrorFree(epmsStatistic);

            }
        }
        #endregion

        #endregion

    }
}
