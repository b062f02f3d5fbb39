using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Drives a two-standard layer button for a dual-port E1. Each standard's warning icon is shown
    /// when any of its four measurements (near end and far end on port 1 and port 2) is not error
    /// free. Pressing the button loads the E1 performance monitoring page.
    /// </summary>
    public class E1DualPortPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        #region Construction

        /// <summary>
        /// Constructs an <see cref="E1DualPortPerformanceMonitoringLayerButtonPresenter"/> object.
        /// </summary>
        /// <param name="layoutParam">The layout parameter.</param>
        /// <param name="view">The interface of E1 port performance monitoring layer button</param>
        /// <param name="modelProvider">The model provider of E1 port performance monitoring</param>
        /// <param name="viewItemPresenterFactory">An <see cref="IViewItemPresenterFactory"/>.</param>
        /// <param name="modelDistributionManager">An <see cref="IModelDistributionManager"/>.</param>
        /// <exception cref="ArgumentNullException">Exception thrown when view parameter passed in is a null reference.</exception>
        /// <exception cref="ArgumentNullException">Exception thrown when modelProvider parameter passed in is a null reference</exception>
        public E1DualPortPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view, IE1DualPortPerformanceMonitoringModelProvider modelProvider, IE1DualPortPerformanceMonitoringLayerButtonLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The null checks run before assignment because the connect and delivery handlers
            // dereference all three objects without checking.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Accesses the interface of E1 port performance monitoring layer button.
        /// </summary>
        private IEpmsLayerButtonView View
        {
            get;
            set;
        }

        /// <summary>
        /// Accesses the model provider of E1 port performance monitoring.
        /// </summary>
        private IE1DualPortPerformanceMonitoringModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Accesses the layout parameter.
        /// </summary>
        private IE1DualPortPerformanceMonitoringLayerButtonLayoutParam LayoutParam
        {
            get;
            set;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Stores whether or not the G.826 near end  port 1 performance monitoring output has errors.
        /// </summary>
        private bool m_g826NearEndPort1ErrorFree = false;

        /// <summary>
        /// Stores whether or not the G.826 far end port 1 performance monitoring output has errors.
        /// </summary>
        private bool m_g826FarEndPort1ErrorFree = false;

        /// <summary>
        /// Stores whether or not the G.826 near end port 2  performance monitoring output has errors.
        /// </summary>
        private bool m_g826NearEndPort2ErrorFree = false;

        /// <summary>
        /// Stores whether or not the G.826 far end port 2 performance monitoring output has errors.
        /// </summary>
        private bool m_g826FarEndPort2ErrorFree = false;

        /// <summary>
        /// Stores whether or not the M.2100 near end port 1 performance monitoring output has errors.
        /// </summary>
        private bool m_m2100NearEndPort1ErrorFree = false;

        /// <summary>
        /// Stores whether or not the M.2100 far end port 1 performance monitoring output has errors.
        /// </summary>
        private bool m_m2100FarEndPort1ErrorFree = false;

        /// <summary>
        /// Stores whether or not the M.2100 near end port 2 performance monitoring output has errors.
        /// </summary>
        private bool m_m2100NearEndPort2ErrorFree = false;

        /// <summary>
        /// Stores whether or not the M.2100 far end port 2 performance monitoring output has errors.
        /// </summary>
        private bool m_m2100FarEndPort2ErrorFree = false;
        #endregion

        #region Protected

        /// <summary>
        /// Initializes the view items presenter.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
        }

        /// <summary>
        /// Establishes model distribution connections.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Each of the eight subscriptions feeds exactly one flag. Every measurement must be
            // subscribed, or its flag stays false and the warning for its standard stays on
            // permanently. Low delivery rate is enough because only an error-free summary is kept.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsG826IsmModelProvider.EpmsStatisticRxNearEndPort1ID).To(OnEpmsStatisticRxG826NearEndPort1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsG826IsmModelProvider.EpmsStatisticRxFarEndPort1ID).To(OnEpmsStatisticRxG826FarEndPort1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxNearEndPort1ID).To(OnEpmsStatisticRxM2100NearEndPort1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxFarEndPort1ID).To(OnEpmsStatisticRxM2100FarEndPort1ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsG826IsmModelProvider.EpmsStatisticRxNearEndPort2ID).To(OnEpmsStatisticRxG826NearEndPort2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsG826IsmModelProvider.EpmsStatisticRxFarEndPort2ID).To(OnEpmsStatisticRxG826FarEndPort2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxNearEndPort2ID).To(OnEpmsStatisticRxM2100NearEndPort2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxFarEndPort2ID).To(OnEpmsStatisticRxM2100FarEndPort2ReceivedHandler).At(DeliveryRate.OneTickDelayed));

            // The layer caption is set when the models connect, not when the view connects,
            // because it comes from the model provider's globalization processor.
            View.LayerNameViewItem.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
        }

        /// <summary>
        /// Releases disconnection from a model distribution.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {

        }

        /// <summary>
        /// Establishes connection with the view.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // Double mode shows two standards. Standard1 is always G.826/ISM and Standard2 is
            // always M.2100/ISM, matching which flags OnEndShipmentDelivery combines into each
            // icon.
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;
            // The icons start hidden and are only updated at the end of a shipment, so they stay
            // hidden until the first delivery completes.
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;
            View.Standard1ViewItem.Text = LanguageResources.G826ISM;
            View.Standard2ViewItem.Text = LanguageResources.M2100ISM;

            // The subscription is removed in OnApplicationDisconnectView. Connecting the view
            // twice without disconnecting would load the page twice per press.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// Releases connection with the view.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            // This mirrors the subscription in OnApplicationConnectView so a disconnected view no
            // longer triggers page loads.
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// Handles end shipment event from View's ModelDistributionManager.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            // The icons are evaluated once per shipment rather than in each handler, so a shipment
            // updating several measurements changes the icon only once. Because every flag starts
            // false, a measurement not yet received counts as having errors. For example, if only
            // the port 1 G.826 data has arrived and is error free, Standard1 still warns.
            View.WarningStandard1IconViewItem.Visible = !m_g826NearEndPort1ErrorFree || !m_g826FarEndPort1ErrorFree || !m_g826NearEndPort2ErrorFree || !m_g826FarEndPort2ErrorFree;
            // This uses the same rule for M.2100/ISM: one non-error-free or not-yet-received
            // measurement out of four is enough to show the icon.
            View.WarningStandard2IconViewItem.Visible = !m_m2100NearEndPort1ErrorFree || !m_m2100FarEndPort1ErrorFree || !m_m2100NearEndPort2ErrorFree || !m_m2100FarEndPort2ErrorFree;
        }

        #endregion

        #region Private

        /// <summary>
        /// Handles layer selection change.
        /// </summary>
        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            // StatusChanged fires on both transitions, so the page is only loaded when the button
            // becomes selected, not when it is released.
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadE1PerformanceMonitoringPage();
            }
        }

        /// <summary>
        /// Handle the model G.826 near end port 1 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 near end port 1 performance monitoring.</param>
        /// <param name="data">The E1 G.826 near end port 1 performance monitoring data.</param>
        private void OnEpmsStatisticRxG826NearEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data that is not an IDbEpmsStatisticRx, including null, is ignored. The previous
            // flag value is then kept rather than cleared.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                // The result only becomes visible at the next OnEndShipmentDelivery.
                m_g826NearEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Handle the model G.826 far end port 1 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 far end port 1 performance monitoring.</param>
        /// <param name="data">The E1 G.826 far end port 1 performance monitoring data.</param>
        private void OnEpmsStatisticRxG826FarEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type or null leaves the previous far end port 1 flag unchanged.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826FarEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Handle the model M.2100 near end port 1 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 near end port 1 performance monitoring.</param>
        /// <param name="data">The E1 M.2100 near end port 1 performance monitoring data.</param>
        private void OnEpmsStatisticRxM2100NearEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type or null leaves the previous M.2100 near end port 1 flag
            // unchanged.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100NearEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Handle the model M.2100 far end port 1 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 far end port 1 performance monitoring.</param>
        /// <param name="data">The E1 M.2100 far end port 1 performance monitoring data.</param>
        private void OnEpmsStatisticRxM2100FarEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type or null leaves the previous M.2100 far end port 1 flag
            // unchanged.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100FarEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Handle the model G.826 near end port 2 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 near end port 2 performance monitoring.</param>
        /// <param name="data">The E1 G.826 near end port 2 performance monitoring data.</param>
        private void OnEpmsStatisticRxG826NearEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type or null leaves the previous G.826 near end port 2 flag
            // unchanged.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826NearEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Handle the model G.826 far end port 2 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 far end port 2 performance monitoring.</param>
        /// <param name="data">The E1 G.826 far end port 2 performance monitoring data.</param>
        private void OnEpmsStatisticRxG826FarEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type or null leaves the previous G.826 far end port 2 flag
            // unchanged.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826FarEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Handle the model M.2100 near end port 2 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 near end port 2 performance monitoring.</param>
        /// <param name="data">The E1 M.2100 near end port 2 performance monitoring data.</param>
        private void OnEpmsStatisticRxM2100NearEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type or null leaves the previous M.2100 near end port 2 flag
            // unchanged.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100NearEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Handle the model M.2100 far end port 2 EPMS received event.
        /// </summary>
        /// <param name="id">The ID of the E1 far end port 2 performance monitoring.</param>
        /// <param name="data">The E1 M.2100 far end port 2 performance monitoring data.</param>
        private void OnEpmsStatisticRxM2100FarEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type or null leaves the previous M.2100 far end port 2 flag
            // unchanged.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100FarEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }
        #endregion
    }
}
