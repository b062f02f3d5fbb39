/*
 * Single-port version of the Ds3 layer button. It turns four statistics (G826ISM and M2100ISM,
 * near and far end) into two warning icons, and opens the Ds3 performance monitoring page when the
 * selection button is switched on. OnApplicationConnectModels sends each statistic to a handler
 * that sets one error-free flag. OnEndShipmentDelivery then decides each icon from its pair of
 * flags. The view's button event is attached in OnApplicationConnectView and detached in
 * OnApplicationDisconnectView.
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
    public class Ds3PerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        #region Variables
        #endregion

        #region Properties
        #endregion

        #region Methods
        /// <summary>
        /// Rejects a null view, model provider or layout param; the factories are passed to the
        /// base constructor. The connect hooks and handlers depend on the stored references.
        /// </summary>
        public Ds3PerformanceMonitoringLayerButtonPresenter(
            IEpmsLayerButtonView view,
            IDs3PerformanceMonitoringModelProvider modelProvider,
            IDs3PerformanceMonitoringLayerButtonLayoutParam layoutParam,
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
        /// One registration per statistic, each to its own handler, so every flag reflects only its
        /// own model id. The layer caption is set after the registrations.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3EpmsG826IsmModelProvider.EpmsStatisticRxNearEndID)
                .To(OnEpmsStatisticRxG826NearEndReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3EpmsG826IsmModelProvider.EpmsStatisticRxFarEndID)
                .To(OnEpmsStatisticRxG826FarEndReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3EpmsM2100IsmModelProvider.EpmsStatisticRxNearEndID)
                .To(OnEpmsStatisticRxM2100NearEndReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                .Of(ModelProvider.Ds3EpmsM2100IsmModelProvider.EpmsStatisticRxFarEndID)
                .To(OnEpmsStatisticRxM2100FarEndReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));

            View.LayerNameViewItem.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// Standard1 is G826ISM and Standard2 is M2100ISM. This matches the flag pairs used in
        /// OnEndShipmentDelivery. Both icons are hidden until that method first runs.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;

            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;
            View.Standard1ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.G826ISM;
            View.Standard2ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.M2100ISM;

            // Must stay paired with the removal in OnApplicationDisconnectView, or repeated
            // connects would stack handlers.
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
        }

        /// <summary>
        /// An icon is visible when either of its two flags is false. For example, with
        /// m_g826NearEndErrorFree true and m_g826FarEndErrorFree false, Standard1's icon shows.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if(!m_g826NearEndErrorFree || !m_g826FarEndErrorFree)
            {
                View.WarningStandard1IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard1IconViewItem.Visible = false;
            }

            if(!m_m2100NearEndErrorFree || !m_m2100FarEndErrorFree)
            {
                View.WarningStandard2IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard2IconViewItem.Visible = false;
            }
        }
        #endregion

        #region Event Handling Methods
        /// <summary>
        /// Only a switch to Status true loads the page.
        /// </summary>
        private void LayerSelectionButtonViewItem_StatusChanged(object sender, EventArgs e)
        {
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadDs3PerformanceMonitoringPage();
            }
        }

        /// <summary>
        /// Any data that is not an IDbEpmsStatisticRx, including null, is ignored and the flag
        /// keeps its previous value. The same holds for the three handlers below.
        /// </summary>
        private void OnEpmsStatisticRxG826NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_g826NearEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxG826FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_g826FarEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_m2100NearEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2100FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            var dbEpmsStatisticRx = data as IDbEpmsStatisticRx;
            if (dbEpmsStatisticRx != null)
            {
                m_m2100FarEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }
        #endregion

        #region GUI Component Properties
        private IEpmsLayerButtonView View { get; set; }

        private IDs3PerformanceMonitoringModelProvider ModelProvider { get; set; }

        private IDs3PerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }
        #endregion

        #region Local variables
        /// <summary>
        /// Defaults to false, so a statistic not yet received counts as not error free.
        /// </summary>
        private bool m_g826NearEndErrorFree;
        private bool m_g826FarEndErrorFree;
        private bool m_m2100NearEndErrorFree;
        private bool m_m2100FarEndErrorFree;
        #endregion
    }
}
