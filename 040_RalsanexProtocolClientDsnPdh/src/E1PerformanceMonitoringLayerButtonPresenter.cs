/*
 * Drives the E1 layer-selection button, which shows two standards, G826Ism and M2100Ism, each with
 * its own warning icon. On model connect it subscribes four handlers: near-end and far-end receive
 * statistics for each standard, delivered one tick delayed. Each handler only records whether its
 * statistic is error-free. When a shipment delivery ends, the warning icon for each standard is
 * shown if either end's flag is false. Switching the button to active status asks the layout
 * parameter to load the full E1 performance monitoring page.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1PerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        private IEpmsLayerButtonView View { get; set; }
        private IE1PerformanceMonitoringModelProvider ModelProvider { get; set; }
        private IE1PerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }

        /// <summary>
        /// All four flags start false, so a standard counts as faulty until both of its ends have
        /// reported an error-free statistic. For example, if only the G826Ism near end has arrived
        /// and is error-free, the far-end flag is still false and icon 1 shows.
        /// </summary>
        private bool m_g826NearEndErrorFree = false;
        private bool m_g826FarEndErrorFree = false;
        private bool m_m2100NearEndErrorFree = false;
        private bool m_m2100FarEndErrorFree = false;

        public E1PerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view,
                                                           IE1PerformanceMonitoringModelProvider modelProvider,
                                                           IE1PerformanceMonitoringLayerButtonLayoutParam layoutParam,
                                                           IModelDistributionManagerFactory modelDistributionManager,
                                                           IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;            
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
        }

        /// <summary>
        /// Each order binds one statistic model ID to one handler. The handlers change no UI; icons
        /// are updated in OnEndShipmentDelivery from the stored flags.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1EpmsG826IsmModelProvider.EpmsStatisticRxNearEndID)
                                                    .To(OnEpmsStatisticRxG826NearEndReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1EpmsG826IsmModelProvider.EpmsStatisticRxFarEndID)
                                                    .To(OnEpmsStatisticRxG826FarEndReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1EpmsM2100IsmModelProvider.EpmsStatisticRxNearEndID)
                                                    .To(OnEpmsStatisticRxM2100NearEndReceivedHandler).At(DeliveryRate.OneTickDelayed)); 
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1EpmsM2100IsmModelProvider.EpmsStatisticRxFarEndID)
                                                    .To(OnEpmsStatisticRxM2100FarEndReceivedHandler).At(DeliveryRate.OneTickDelayed));
            
            // The layer name comes from the globalization processor and is set when models
            // connect, not when the view connects.
            View.LayerNameViewItem.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// Both icons start hidden here; OnEndShipmentDelivery later sets them from the flags.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;

            View.Standard1ViewItem.Text = LanguageResources.G826ISM;
            View.Standard2ViewItem.Text = LanguageResources.M2100ISM;

            // Paired with the removal in OnApplicationDisconnectView, so repeated connect and
            // disconnect cycles do not stack handlers.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// Icon 1 covers G826Ism and icon 2 covers M2100Ism. With near end true and far end false,
        /// the icon is visible; only both ends true hide it.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if ((!m_g826NearEndErrorFree || !m_g826FarEndErrorFree))
            {
                View.WarningStandard1IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard1IconViewItem.Visible = false;
            }

            if ((!m_m2100NearEndErrorFree || !m_m2100FarEndErrorFree))
            {
                View.WarningStandard2IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard2IconViewItem.Visible = false;
            }
        }

        private void LayerSelectionButtonViewItem_StatusChanged(object sender, System.EventArgs e)
        {
            // Only a change to active status loads the page; a change back to inactive does
            // nothing.
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadE1PerformanceMonitoringPage();
            }
        }

        private void OnEpmsStatisticRxG826NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            // If data is not an IDbEpmsStatisticRx, including null, the flag keeps its previous
            // value.
            var epmsStatisticRx = data as IDbEpmsStatisticRx;
            if (epmsStatisticRx != null)
            {
                m_g826NearEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxG826FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            // Same rule as the near-end handler, for the G826Ism far end.
            var epmsStatisticRx = data as IDbEpmsStatisticRx;
            if (epmsStatisticRx != null)
            {
                m_g826FarEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            // Same rule, for the M2100Ism near end.
            var epmsStatisticRx = data as IDbEpmsStatisticRx;
            if (epmsStatisticRx != null)
            {
                m_m2100NearEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }      
        }

        private void OnEpmsStatisticRxM2100FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            // Same rule, for the M2100Ism far end.
            var epmsStatisticRx = data as IDbEpmsStatisticRx;
            if (epmsStatisticRx != null)
            {
                m_m2100FarEndErrorFree = ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }  
        }
    }    
}
