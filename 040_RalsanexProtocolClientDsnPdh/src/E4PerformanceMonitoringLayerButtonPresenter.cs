/*
 * Drives the E4 layer button of the performance monitoring view. It shows the layer caption,
 * labels two standard buttons G.826 ISM and M.2100 ISM, and shows a warning icon for each standard
 * whose near-end or far-end receive statistic is not error free. Four model handlers each store
 * one error-free flag, checked by ProtocolUtil.IsPmErrorFree, and the end-of-delivery override
 * turns those flags into icon visibility. Pressing the layer selection button asks the layout
 * parameter to load the E4 performance monitoring page. The button's StatusChanged handler is
 * attached when the view connects and detached when it disconnects.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4PerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        private IEpmsLayerButtonView View { get; set; }

        private IE4PerformanceMonitoringModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Supplies the page-loading call made when the layer button is switched on.
        /// </summary>
        private IE4PerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }

        public E4PerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view,
                                                           IE4PerformanceMonitoringModelProvider modelProvider,
                                                           IE4PerformanceMonitoringLayerButtonLayoutParam layoutParam,
                                                           IModelDistributionManagerFactory modelDistributionManager,
                                                           IViewItemPresenterFactory viewItemPresenterFactory)
            :
                base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        #region member fields

        /// <summary>
        /// The flags start false, so until the handlers have set both flags of a standard to true,
        /// each end-of-delivery pass shows that standard's warning icon.
        /// </summary>
        private bool m_g826NearEndErrorFree;
        private bool m_g826FarEndErrorFree;
        private bool m_m2100NearEndErrorFree;
        private bool m_m2100FarEndErrorFree;
        #endregion

        #region overridden protected methods

        protected sealed override void OnRegisterViewItemPresenter()
        {
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Each of the four statistic IDs gets its own handler, so the near and far ends of
            // each standard are tracked separately; all four are delivered one tick delayed.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4EpmsG826IsmModelProvider.EpmsStatisticRxNearEndID)
                .To(OnEpmsStatisticRxG826NearEndReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4EpmsG826IsmModelProvider.EpmsStatisticRxFarEndID)
                .To(OnEpmsStatisticRxG826FarEndReceivedHandler).At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4EpmsM2100IsmModelProvider.EpmsStatisticRxNearEndID)
                .To(OnEpmsStatisticRxM2100NearEndReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4EpmsM2100IsmModelProvider.EpmsStatisticRxFarEndID)
                .To(OnEpmsStatisticRxM2100FarEndReceivedHandler).At(DeliveryRate.OneTickDelayed));

            // The caption is read from the model provider's globalization processor once, when the
            // models connect.
            View.LayerNameViewItem.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E4Caption;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        protected sealed override void OnApplicationConnectView()
        {
            // The icons start hidden; the next end-of-delivery pass sets them from the flags.
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;

            View.Standard1ViewItem.Text = LanguageResources.G826ISM;
            View.Standard2ViewItem.Text = LanguageResources.M2100ISM;
            
            // Subscribed here and removed in OnApplicationDisconnectView, so the handler stays
            // attached only while the view is connected.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// An icon shows when either end of its standard is not error free. Example: G.826 near end
        /// true and far end false makes the Standard1 icon visible, while M.2100 with both ends
        /// true hides the Standard2 icon.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if ((m_g826NearEndErrorFree == false) || (m_g826FarEndErrorFree == false))
            {
                View.WarningStandard1IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard1IconViewItem.Visible = false;
            }

            if ((m_m2100NearEndErrorFree == false) || (m_m2100FarEndErrorFree == false))
            {
                View.WarningStandard2IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard2IconViewItem.Visible = false;
            }
        }
        #endregion

        #region event handling

        private void LayerSelectionButtonViewItem_StatusChanged(Object sender, EventArgs e)
        {
            // Only a change to Status true loads the page; switching back to false does nothing.
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadE4PerformanceMonitoringPage();
            }        
        }

        private void OnEpmsStatisticRxG826NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            // With as, data of any other type yields null and the flag keeps its previous value
            // instead of throwing. The other three handlers follow the same pattern for their own
            // flag.
            IDbEpmsStatisticRx EpmsDbRecord = data as IDbEpmsStatisticRx;

            if (EpmsDbRecord != null)
            {
                m_g826NearEndErrorFree = ProtocolUtil.IsPmErrorFree(EpmsDbRecord);
            }
        }

        private void OnEpmsStatisticRxG826FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            IDbEpmsStatisticRx EpmsDbRecord = data as IDbEpmsStatisticRx;

            if (EpmsDbRecord != null)
            {
                m_g826FarEndErrorFree = ProtocolUtil.IsPmErrorFree(EpmsDbRecord);
            }
        }

        private void OnEpmsStatisticRxM2100NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            IDbEpmsStatisticRx EpmsDbRecord = data as IDbEpmsStatisticRx;

            if (EpmsDbRecord != null)
            {
                m_m2100NearEndErrorFree = ProtocolUtil.IsPmErrorFree(EpmsDbRecord);
            }
        }

        private void OnEpmsStatisticRxM2100FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            IDbEpmsStatisticRx EpmsDbRecord = data as IDbEpmsStatisticRx;

            if (EpmsDbRecord != null)
            {
                m_m2100FarEndErrorFree = ProtocolUtil.IsPmErrorFree(EpmsDbRecord);
            }
        }
        #endregion
    }
}
