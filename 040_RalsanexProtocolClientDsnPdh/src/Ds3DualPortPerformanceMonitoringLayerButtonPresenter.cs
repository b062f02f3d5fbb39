/*
 * Turns eight performance-monitoring statistics (G826ISM and M2100ISM, near and far end, ports 1
 * and 2) into two warning icons on a layer selection button, and opens the Ds3 performance
 * monitoring page when the button is switched on. OnApplicationConnectModels routes each
 * statistic's model id to its own handler, and each handler stores a single error-free flag.
 * OnEndShipmentDelivery then reads the eight flags as two groups of four, one group per standard
 * icon. OnApplicationConnectView sets up the two-standard layout and attaches the button event,
 * and OnApplicationDisconnectView detaches it.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter for an IEpmsLayerButtonView. Its only state is the view, the model provider and
    /// the layout param set in the constructor, plus eight error-free flags written by the
    /// handlers.
    /// </summary>
    public class Ds3DualPortPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        #region Variables
        #endregion

        #region Properties
        #endregion

        #region Methods
        /// <summary>
        /// Rejects a null view, model provider or layout param; the two factories go straight to
        /// the base constructor. The three stored references are used by every later hook, so they
        /// must be set here, before any connect call.
        /// </summary>
        public Ds3DualPortPerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view,
            IDs3DualPortPerformanceMonitoringModelProvider modelProvider,
            IDs3DualPortPerformanceMonitoringLayerButtonLayoutParam layoutParam,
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

        /// <summary>
        /// This button uses no child view item presenters, so nothing is registered.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
        }

        /// <summary>
        /// Registers one distribution per statistic: each model id from the G826ISM or M2100ISM
        /// provider goes to the handler that owns the matching flag. Pointing a registration at the
        /// wrong handler would silently move a port's result onto the other standard's icon.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsG826IsmModelProvider.EpmsStatisticRxNearEndPort1ID)
                .To(OnEpmsStatisticRxG826NearEndPort1ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsG826IsmModelProvider.EpmsStatisticRxFarEndPort1ID)
                .To(OnEpmsStatisticRxG826FarEndPort1ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxNearEndPort1ID)
                .To(OnEpmsStatisticRxM2100NearEndPort1ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxFarEndPort1ID)
                .To(OnEpmsStatisticRxM2100FarEndPort1ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsG826IsmModelProvider.EpmsStatisticRxNearEndPort2ID)
                .To(OnEpmsStatisticRxG826NearEndPort2ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsG826IsmModelProvider.EpmsStatisticRxFarEndPort2ID)
                .To(OnEpmsStatisticRxG826FarEndPort2ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxNearEndPort2ID)
                .To(OnEpmsStatisticRxM2100NearEndPort2ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3DualPortEpmsM2100IsmModelProvider.EpmsStatisticRxFarEndPort2ID)
                .To(OnEpmsStatisticRxM2100FarEndPort2ReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            // The layer caption comes from the model provider's globalization processor, so it is
            // set here, where the provider is in use, rather than in OnApplicationConnectView.
            View.LayerNameViewItem.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption;
        }

        /// <summary>
        /// The distributions have no matching explicit removal here.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// Standard1 is labelled G826ISM and Standard2 M2100ISM; OnEndShipmentDelivery relies on
        /// this pairing and drives Standard1's icon from the g826 flags and Standard2's icon from
        /// the m2100 flags.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;

            // Both icons start hidden. The flags only decide their visibility once
            // OnEndShipmentDelivery runs.
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;
            View.Standard1ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.G826ISM;
            View.Standard2ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.M2100ISM;

            // Paired with the removal in OnApplicationDisconnectView. Under C# event rules,
            // connecting twice without that removal would call the handler twice for each status
            // change.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// Each icon is shown when at least one of its four flags is false. For example, if only
        /// m_m2100FarEndPort2ErrorFree is false, Standard2's icon becomes visible and Standard1's
        /// stays hidden.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            View.WarningStandard1IconViewItem.Visible = !m_g826NearEndPort1ErrorFree || !m_g826FarEndPort1ErrorFree ||
                                                        !m_g826NearEndPort2ErrorFree || !m_g826FarEndPort2ErrorFree;
            View.WarningStandard2IconViewItem.Visible = !m_m2100NearEndPort1ErrorFree || !m_m2100FarEndPort1ErrorFree ||
                                                        !m_m2100NearEndPort2ErrorFree || !m_m2100FarEndPort2ErrorFree;
        }
        #endregion

        #region Event Handling Methods
        /// <summary>
        /// Reacts only when the button's Status becomes true; switching it off does nothing here.
        /// </summary>
        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadDs3PerformanceMonitoringPage();
            }
        }

        /// <summary>
        /// Every handler follows this pattern. Data that is not an IDbEpmsStatisticRx, including
        /// null, leaves the flag at its last value. The id argument is not read.
        /// </summary>
        private void OnEpmsStatisticRxG826NearEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_g826NearEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxG826FarEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_g826FarEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100NearEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_m2100NearEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100FarEndPort1ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_m2100FarEndPort1ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxG826NearEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_g826NearEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxG826FarEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_g826FarEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100NearEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_m2100NearEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100FarEndPort2ReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_m2100FarEndPort2ErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }
        #endregion

        #region GUI Component Properties
        private IEpmsLayerButtonView View { get; set; }

        private IDs3DualPortPerformanceMonitoringModelProvider ModelProvider { get; set; }

        private IDs3DualPortPerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }
        #endregion

        #region Local variables
        /// <summary>
        /// The flags start false, so a statistic that has never arrived counts as not error free.
        /// Once delivery ends, its standard's icon shows until that statistic reports error free.
        /// </summary>
        private bool m_g826NearEndPort1ErrorFree;
        private bool m_g826FarEndPort1ErrorFree;
        private bool m_g826NearEndPort2ErrorFree;
        private bool m_g826FarEndPort2ErrorFree;
        private bool m_m2100NearEndPort1ErrorFree;
        private bool m_m2100FarEndPort1ErrorFree;
        private bool m_m2100NearEndPort2ErrorFree;
        private bool m_m2100FarEndPort2ErrorFree;
        #endregion
    }
}
