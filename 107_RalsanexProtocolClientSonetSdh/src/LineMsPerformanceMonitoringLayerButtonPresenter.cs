/*
 * Drives the Line/MS layer-selection button, which shows two standards, G829 ISM and M2101 ISM,
 * each with its own warning icon. Four handlers receive the near-end and far-end receive
 * statistics for both standards, and each stores in a field whether its statistic is error-free.
 * OnEndShipmentDelivery then combines each standard's pair of flags into that standard's icon
 * visibility. When the button's status becomes active, the layout parameter loads the full Line/MS
 * monitoring page.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LineMsPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// All four flags start false, so a standard's icon is shown at the first end of delivery
        /// unless statistics for both of its ends have arrived and are error-free.
        /// </summary>
        private bool m_g829NearEndErrorFree = false;
        private bool m_g829FarEndErrorFree = false;
        private bool m_m2101NearEndErrorFree = false;
        private bool m_m2101FarEndErrorFree = false;

        /// <summary>
        /// The view, model provider and layout parameter are set once in the constructor, after the
        /// null checks.
        /// </summary>
        private IEpmsLayerButtonView View { get; set; }
        private ILineMsPerformanceMonitoringModelProvider ModelProvider { get; set; }
        private ILineMsPerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }

        public LineMsPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view,
                                                               ILineMsPerformanceMonitoringModelProvider modelProvider,
                                                               ILineMsPerformanceMonitoringLayerButtonLayoutParam layoutParam,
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

        protected sealed override void OnApplicationConnectModels()
        {
            // There are four distributions, each delivered instantly to its own handler. The G829
            // provider supplies the near-end and far-end IDs behind Standard1, and the M2101
            // provider supplies those behind Standard2.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LineMsEpmsG829IsmModelProvider.EpmsStatisticRxNearEndID).To(OnEpmsStatisticRxG829NearEndReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LineMsEpmsG829IsmModelProvider.EpmsStatisticRxFarEndID).To(OnEpmsStatisticRxG829FarEndReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LineMsEpmsM2101IsmModelProvider.EpmsStatisticRxNearEndID).To(OnEpmsStatisticRxM2101NearEndReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LineMsEpmsM2101IsmModelProvider.EpmsStatisticRxFarEndID).To(OnEpmsStatisticRxM2101FarEndReceivedHandler).At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        protected sealed override void OnApplicationConnectView()
        {
            // The layer label follows the receive mode: Line for SONET, and MS for any other mode.
            View.LayerNameViewItem.Text = LayoutParam.SonetSdhModeRx == SonetSdhMode.Sonet ? Properties.LanguageResources.Line : Properties.LanguageResources.MS;
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;
            // Both icons start hidden, and only OnEndShipmentDelivery makes them visible.
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;
            View.Standard1ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.G829ISM;
            View.Standard2ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.M2101ISM;
            // The handler is added here and removed in OnApplicationDisconnectView, so each
            // connect and disconnect pair leaves it attached no more than once.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// An icon is shown when either end of its standard is not error-free. For example, if the
        /// G829 near end is error-free and the far end is not, Standard1's warning becomes visible;
        /// once both are error-free, it is hidden.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_g829NearEndErrorFree == false || m_g829FarEndErrorFree == false)
            {
                View.WarningStandard1IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard1IconViewItem.Visible = false;
            }

            if (m_m2101NearEndErrorFree == false || m_m2101FarEndErrorFree == false)
            {
                View.WarningStandard2IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard2IconViewItem.Visible = false;
            }
        }

        /// <summary>
        /// Only a change to the active status loads the page; a change to inactive does nothing.
        /// </summary>
        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadLineMsPerformanceMonitoringPage();
            }
        }

        /// <summary>
        /// Data that is null or not an IDbEpmsStatisticRx leaves the flag at its last value, so the
        /// icon keeps its previous state.
        /// </summary>
        private void OnEpmsStatisticRxG829NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            if (data as IDbEpmsStatisticRx != null)
            {
                m_g829NearEndErrorFree = (data as IDbEpmsStatisticRx).IsPmErrorFree();
            }
        }

        /// <summary>
        /// This handler works like the G829 near-end handler but sets the G829 far-end flag.
        /// </summary>
        private void OnEpmsStatisticRxG829FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            if (data as IDbEpmsStatisticRx != null)
            {
                m_g829FarEndErrorFree = (data as IDbEpmsStatisticRx).IsPmErrorFree();
            }
        }

        /// <summary>
        /// This handler works the same way and sets the M2101 near-end flag, which feeds
        /// Standard2's icon.
        /// </summary>
        private void OnEpmsStatisticRxM2101NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            if (data as IDbEpmsStatisticRx != null)
            {
                m_m2101NearEndErrorFree = (data as IDbEpmsStatisticRx).IsPmErrorFree();
            }
        }

        /// <summary>
        /// This handler works the same way and sets the M2101 far-end flag, which feeds Standard2's
        /// icon.
        /// </summary>
        private void OnEpmsStatisticRxM2101FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            if (data as IDbEpmsStatisticRx != null)
            {
                m_m2101FarEndErrorFree = (data as IDbEpmsStatisticRx).IsPmErrorFree();
            }
        }
    }
}
