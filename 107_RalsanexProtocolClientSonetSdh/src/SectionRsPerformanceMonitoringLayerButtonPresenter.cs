/*
 * Drives the Section/RS layer-selection button, which shows a single standard, G829 ISM, with one
 * warning icon. Unlike the Line/MS button presenter, it keeps no flags: its one handler sets the
 * icon's visibility directly from each delivered near-end statistic. No far-end statistic is
 * subscribed, so only near-end errors raise the warning. When the button's status becomes active,
 * the layout parameter loads the Section/RS monitoring page.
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
    public class SectionRsPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        private IEpmsLayerButtonView View { get; set; }
        private ISectionRsPerformanceMonitoringModelProvider ModelProvider { get; set; }
        private ISectionRsPerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }

        public SectionRsPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view,
                                                               ISectionRsPerformanceMonitoringModelProvider modelProvider,
                                                               ISectionRsPerformanceMonitoringLayerButtonLayoutParam layoutParam,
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
            // Only the G829 near-end statistic ID is distributed, and it is delivered instantly to
            // the handler below.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SectionRsEpmsG829IsmModelProvider.EpmsStatisticRxNearEndID).To(OnEpmsStatisticRxNearEndReceivedHandler).At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        protected sealed override void OnApplicationConnectView()
        {
            // The label reads Section in SONET receive mode and RS in any other mode.
            View.LayerNameViewItem.Text = LayoutParam.SonetSdhModeRx == SonetSdhMode.Sonet ? Properties.LanguageResources.Section : Properties.LanguageResources.RS;
            // One-standard mode uses only the Standard1 items. The icon starts hidden until a
            // delivered statistic shows errors.
            View.Mode = EpmsLayerButtonMode.OneStandardButton;
            View.WarningStandard1IconViewItem.Visible = false;
            View.Standard1ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.G829ISM;
            // The handler is added here and removed in OnApplicationDisconnectView, keeping the
            // subscription tied to the view connection.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// Only activation loads the page; deactivation is ignored.
        /// </summary>
        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadSectionRsPerformanceMonitoringPage();
            }
        }

        /// <summary>
        /// The icon is visible exactly when the statistic is not error-free. Data that is null or
        /// of another type leaves the icon unchanged.
        /// </summary>
        private void OnEpmsStatisticRxNearEndReceivedHandler(IModelID id, IDbObject data)
        {
            if (data as IDbEpmsStatisticRx != null)
            {
                View.WarningStandard1IconViewItem.Visible = !((data as IDbEpmsStatisticRx).IsPmErrorFree());
            }
        }
    }
}
