/*
 * Drives the DS1 layer button for dual-port performance monitoring, with one warning icon each for
 * G.826 ISM and M.2100 ISM. Connecting models registers eight statistic subscriptions, one for
 * each standard, near or far end, and port 1 or 2. Each subscription feeds a handler that stores
 * whether that stream is error free in its own flag. When a shipment delivery ends, the four flags
 * of each standard are combined into that standard's icon. Connecting the view sets the
 * two-standard layout and hooks the selection button, which loads the DS1 performance-monitoring
 * page when it is switched on.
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
    /// <summary>
    /// Holds eight error-free flags that the receive handlers write and OnEndShipmentDelivery
    /// reads.
    /// </summary>
    public class Ds1DualPortPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        #region Constructor

        public Ds1DualPortPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view, IDs1DualPortPerformanceMonitoringModelProvider modelProvider, IDs1DualPortPerformanceMonitoringLayerButtonLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Each dependency is passed to Guard.ThrowIfParamNull before it is stored, because
            // every later method uses View, ModelProvider or LayoutParam without its own null
            // check.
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

        /// <summary>
        /// Each order pairs a model ID with a handler and DeliveryRate.OneTickDelayed. The IDs come
        /// from two sub-providers: the G.826 handlers take IDs only from the G.826 ISM provider,
        /// and the M.2100 handlers only from the M.2100 ISM provider. Pairing an ID with the wrong
        /// handler would set the other standard's flag and icon.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsG826IsmModelProvider.
                            EpmsStatisticRxNearEndPort1ID)
                    .To(OnEpmsStatisticRxG826NearEndPort1ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsG826IsmModelProvider.
                            EpmsStatisticRxFarEndPort1ID)
                    .To(OnEpmsStatisticRxG826FarEndPort1ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsM2100IsmModelProvider.
                            EpmsStatisticRxNearEndPort1ID)
                    .To(OnEpmsStatisticRxM2100NearEndPort1ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsM2100IsmModelProvider.
                            EpmsStatisticRxFarEndPort1ID)
                    .To(OnEpmsStatisticRxM2100FarEndPort1ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            // The port 2 subscriptions mirror the port 1 block above. Each writes its own flag, so
            // an error-free port 1 cannot hide an error on port 2.
            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsG826IsmModelProvider.
                            EpmsStatisticRxNearEndPort2ID)
                    .To(OnEpmsStatisticRxG826NearEndPort2ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsG826IsmModelProvider.
                            EpmsStatisticRxFarEndPort2ID)
                    .To(OnEpmsStatisticRxG826FarEndPort2ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsM2100IsmModelProvider.
                            EpmsStatisticRxNearEndPort2ID)
                    .To(OnEpmsStatisticRxM2100NearEndPort2ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.Ds1DualPortEpmsM2100IsmModelProvider.
                            EpmsStatisticRxFarEndPort2ID)
                    .To(OnEpmsStatisticRxM2100FarEndPort2ReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            // The layer caption comes from the globalization processor rather than a fixed string,
            // and it is set when the models are connected, not in OnApplicationConnectView.
            View.LayerNameViewItem.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        protected sealed override void OnApplicationConnectView()
        {
            // Both warning icons start hidden. Apart from this method, only OnEndShipmentDelivery
            // changes them.
            View.Mode = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsLayerButtonMode.TwoStandardButton;
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;

            View.Standard1ViewItem.Text = LanguageResources.G826ISM;
            View.Standard2ViewItem.Text = LanguageResources.M2100ISM;

            // This subscription is paired with the removal in OnApplicationDisconnectView. Without
            // the removal, a reconnect would attach a second handler and the page would load twice
            // for each status change.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// Recomputes both icons from the latest flags after each delivery. The flags start as
        /// false, so a stream with no valid record yet counts as not error free and shows the
        /// warning.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            // Example: if port 1 near and far end and port 2 near end are error free but port 2
            // far end is not, the expression is false || false || false || true, so the G.826 icon
            // is shown.
            View.WarningStandard1IconViewItem.Visible =
                !m_g826NearEndPort1ErrorFree ||
                !m_g826FarEndPort1ErrorFree||
                !m_g826NearEndPort2ErrorFree ||
                !m_g826FarEndPort2ErrorFree;

            // Same rule for the M.2100 ISM icon, using only the four M.2100 flags.
            View.WarningStandard2IconViewItem.Visible =
                !m_m2100NearEndPort1ErrorFree ||
                !m_m2100FarEndPort1ErrorFree||
                !m_m2100NearEndPort2ErrorFree ||
                !m_m2100FarEndPort2ErrorFree;
        }

        #endregion

        #region Private Methods

        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            // Only a switch to Status true loads the page. A switch to false does nothing here.
            if (View.LayerSelectionButtonViewItem.Status)
                LayoutParam.LoadDs1PerformanceMonitoringPage();
        }

        /// <summary>
        /// Data that is null or not an IDbEpmsStatisticRx is skipped, so the flag keeps its last
        /// value instead of being reset. The model ID is not used.
        /// </summary>
        private void OnEpmsStatisticRxG826NearEndPort1ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826NearEndPort1ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// Same pattern as the near-end handler above, but it writes only the G.826 port 1 far-end
        /// flag.
        /// </summary>
        private void OnEpmsStatisticRxG826FarEndPort1ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826FarEndPort1ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100NearEndPort1ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100NearEndPort1ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100FarEndPort1ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100FarEndPort1ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        /// <summary>
        /// The port 2 handlers repeat the port 1 pattern, and each writes only its own port 2 flag.
        /// </summary>
        private void OnEpmsStatisticRxG826NearEndPort2ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826NearEndPort2ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxG826FarEndPort2ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_g826FarEndPort2ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100NearEndPort2ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100NearEndPort2ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100FarEndPort2ReceivedHandler(IModelID id, Instrument.DatabaseTypes.IDbObject data)
        {
            IDbEpmsStatisticRx epmsStatisticRx = data as IDbEpmsStatisticRx;

            if (epmsStatisticRx != null)
            {
                m_m2100FarEndPort2ErrorFree =
                    ProtocolUtil.IsPmErrorFree(epmsStatisticRx);
            }
        }

        #endregion

        #region Private Attributes

        /// <summary>
        /// These default to false until a matching record arrives, which makes the icon show a
        /// warning at first.
        /// </summary>
        private bool m_g826NearEndPort1ErrorFree;
        private bool m_g826FarEndPort1ErrorFree;

        private bool m_g826NearEndPort2ErrorFree;
        private bool m_g826FarEndPort2ErrorFree;


        /// <summary>
        /// M.2100 counterparts of the G.826 flags above. They feed only the second warning icon.
        /// </summary>
        private bool m_m2100NearEndPort1ErrorFree;
        private bool m_m2100FarEndPort1ErrorFree;

        private bool m_m2100NearEndPort2ErrorFree;
        private bool m_m2100FarEndPort2ErrorFree;
        #endregion

        #region Private Properties

        /// <summary>
        /// Set once in the constructor; nothing else in the class assigns them.
        /// </summary>
        private IEpmsLayerButtonView View { get; set; }
        private IDs1DualPortPerformanceMonitoringModelProvider ModelProvider { get; set; }
        private IDs1DualPortPerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }
        #endregion
    }
}
