/*
 * Drives the DS1 layer button for single-port performance monitoring, with one warning icon each
 * for G.826 ISM and M.2100 ISM. Connecting models subscribes four statistic streams, near and far
 * end for each standard. Their handlers store one error-free flag per stream. After each shipment
 * delivery, a standard's two flags decide whether its icon shows. The selection button loads the
 * DS1 performance-monitoring page when it is switched on.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using ProtocolUtil = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.ProtocolUtil;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class Ds1PerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        #region Constructor

        public Ds1PerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view, IDs1PerformanceMonitoringModelProvider modelProvider, IDs1PerformanceMonitoringLayerButtonLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Each dependency is checked before it is stored, because later methods use all three
            // without a null check.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        #endregion

        #region IApplicationViewPresenter

        protected sealed override void OnRegisterViewItemPresenter()
        {
        }

        #endregion

        #region DbModelApplicationViewPresenter

        protected sealed override void OnApplicationConnectModels()
        {
            // All four orders use DeliveryRate.OneTickDelayed. Each ID comes from the sub-provider
            // of the same standard as its handler, so G.826 data changes only the G.826 flags.
            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1EpmsG826IsmModelProvider.EpmsStatisticRxNearEndID)
                    .To(OnEpmsStatisticRxG826NearEndReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1EpmsG826IsmModelProvider.EpmsStatisticRxFarEndID)
                    .To(OnEpmsStatisticRxG826FarEndReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1EpmsM2100IsmModelProvider.EpmsStatisticRxNearEndID)
                    .To(OnEpmsStatisticRxM2100NearEndReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1EpmsM2100IsmModelProvider.EpmsStatisticRxFarEndID)
                    .To(OnEpmsStatisticRxM2100FarEndReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            // The caption comes from the globalization processor and is set when the models are
            // connected.
            View.LayerNameViewItem.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        protected sealed override void OnApplicationConnectView()
        {
            View.Mode = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsLayerButtonMode.TwoStandardButton;
            // Both icons stay hidden until OnEndShipmentDelivery first evaluates the flags.
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;

            View.Standard1ViewItem.Text = LanguageResources.G826ISM;
            View.Standard2ViewItem.Text = LanguageResources.M2100ISM;

            // Paired with the removal in OnApplicationDisconnectView, so a reconnect does not
            // attach the handler twice.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// The flags start as false, so a standard's icon shows until an error-free record has
        /// arrived for both its near end and its far end.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            // Example: near end error free and far end not gives !true || !false, which is false
            // || true, so the icon shows. Only when both ends are error free is it hidden.
            if (!m_g826NearEndErrorFree || !m_g826FarEndErrorFree)
            {
                View.WarningStandard1IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard1IconViewItem.Visible = false;                
            }

            // The M.2100 ISM icon follows the same rule using its own two flags.
            if (!m_m2100NearEndErrorFree || !m_m2100FarEndErrorFree)
            {
                View.WarningStandard2IconViewItem.Visible = true;
                
            }
            else
            {
                View.WarningStandard2IconViewItem.Visible = false;
            }
        }

        #endregion

        #region Private Methods

        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            // Only a switch to Status true loads the page. A switch to false does nothing here.
            if (View.LayerSelectionButtonViewItem.Status)
                LayoutParam.LoadDs1PerformanceMonitoringPage();
        }

        private void OnEpmsStatisticRxG826NearEndReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            // Data that is null or not an IDbEpmsStatisticRx is skipped, so the flag keeps its
            // previous value. The model ID is not used.
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826NearEndErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Same pattern as the near-end handler above, but it writes only the G.826 far-end flag.
        /// </summary>
        private void OnEpmsStatisticRxG826FarEndReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826FarEndErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);                
            }
        }

        /// <summary>
        /// Same pattern, writing only the M.2100 near-end flag.
        /// </summary>
        private void OnEpmsStatisticRxM2100NearEndReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100NearEndErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);                
            }
        }

        private void OnEpmsStatisticRxM2100FarEndReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100FarEndErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        #endregion

        #region Private Attributes

        /// <summary>
        /// The handlers write these flags and OnEndShipmentDelivery reads them. Each is false until
        /// its first matching record arrives.
        /// </summary>
        private bool m_g826NearEndErrorFree;
        private bool m_g826FarEndErrorFree;

        private bool m_m2100NearEndErrorFree;
        private bool m_m2100FarEndErrorFree;
        #endregion

        #region Private Properties

        /// <summary>
        /// Set once in the constructor and not reassigned in this class.
        /// </summary>
        private IEpmsLayerButtonView View { get; set; }
        private IDs1PerformanceMonitoringModelProvider ModelProvider { get; set; }
        private IDs1PerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }
        #endregion
    }
}
