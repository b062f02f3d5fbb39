/*
 * Drives the layer button of the performance monitoring screen: it labels the layer, shows one
 * warning icon per standard and opens the detailed page when the button is switched on. Four
 * handlers record whether the near-end and far-end statistics of G828 ISM and M2101 ISM are error
 * free into private flags, and OnEndShipmentDelivery turns those flags into icon visibility. A
 * setup change relabels the layer with the high-order type and timeslot. The button's status
 * handler is attached in OnApplicationConnectView and detached in OnApplicationDisconnectView, so
 * those calls must come in pairs.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
	using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Client.PerformanceMonitoring;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using System.Windows.Forms;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    public class HopPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// All four flags start false, so both warning icons show at the first delivery end until
        /// the statistics report error free.
        /// </summary>
        private bool m_g828NearEndErrorFree = false;
        private bool m_g828FarEndErrorFree = false;
        private bool m_m2101NearEndErrorFree = false;
        private bool m_m2101FarEndErrorFree = false;

        #region Application ViewandModelProvider Access
		private IEpmsLayerButtonView View { get; set; }
		private IHopPerformanceMonitoringModelProvider ModelProvider { get; set; }
		private IHopPerformanceMonitoringLayerButtonLayoutParam LayoutParam { get; set; }
        #endregion

		public HopPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view, IHopPerformanceMonitoringModelProvider modelProvider, IHopPerformanceMonitoringLayerButtonLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
        {
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
            LayoutParam = layoutParam;
		}

        #region Register ViewItemPresenter
		protected sealed override void OnRegisterViewItemPresenter()
        {
		}
        #endregion

		protected sealed override void OnApplicationConnectModels()
		{
			// The statistics handlers only store flags; the icons change once per delivery, in
			// OnEndShipmentDelivery.
			ModelDistributionOrder.Add(
				 Distribution
					.Of(ModelProvider.HopEpmsG828IsmModelProvider.EpmsStatisticRxNearEndID)
					.To(OnEpmsStatisticRxG828NearEndReceivedHandler)
					.At(DeliveryRate.OneTickDelayed));

			ModelDistributionOrder.Add(
                 Distribution
					.Of(ModelProvider.HopEpmsG828IsmModelProvider.EpmsStatisticRxFarEndID)
					.To(OnEpmsStatisticRxG828FarEndReceivedHandler)
					.At(DeliveryRate.OneTickDelayed));

			ModelDistributionOrder.Add( 
                 Distribution
					.Of(ModelProvider.HopEpmsM2101IsmModelProvider.EpmsStatisticRxNearEndID)
					.To(OnEpmsStatisticRxM2101NearEndReceivedHandler)
					.At(DeliveryRate.OneTickDelayed));

			ModelDistributionOrder.Add( 
                 Distribution
					.Of(ModelProvider.HopEpmsM2101IsmModelProvider.EpmsStatisticRxFarEndID)
					.To(OnEpmsStatisticRxM2101FarEndReceivedHandler)
					.At(DeliveryRate.OneTickDelayed));

			// Unlike the statistics, the setup change writes the layer name directly in its
			// handler.
			ModelDistributionOrder.Add(
				 Distribution
					.Of(ModelProvider.SonetSdhSetupRxID)
					.To(OnSonetSdhSetupChanged)
					.At(DeliveryRate.Instant));
		}

        protected sealed override void OnApplicationDisconnectModels()
		{
		}

		protected sealed override void OnApplicationConnectView()
		{      
			// Initial label from the layout's mode: Sonet shows STS and any other mode shows AU.
			// OnSonetSdhSetupChanged overwrites it once a setup arrives.
			View.LayerNameViewItem.Text = (LayoutParam.SonetSdhModeRx == SonetSdhMode.Sonet) ? LanguageResources.STS : LanguageResources.AU;
            View.Mode = EpmsLayerButtonMode.TwoStandardButton;
            // Icons start hidden here; the next OnEndShipmentDelivery sets them from the flags.
            View.WarningStandard1IconViewItem.Visible = false;
            View.WarningStandard2IconViewItem.Visible = false;
            View.Standard1ViewItem.Text = Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.LanguageResources.G828ISM;
            View.Standard2ViewItem.Text = Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.LanguageResources.M2101ISM;
            View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
		}

		protected override void OnApplicationDisconnectView()
        {
            View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
		}

        protected override void OnEndShipmentDelivery()
        {
            // Either end not error free raises the standard's icon: with G828 near end true and
            // far end false, icon 1 is visible, and only both true hide it.
            if ((m_g828NearEndErrorFree == false) || (m_g828FarEndErrorFree == false))
            {
                View.WarningStandard1IconViewItem.Visible = true;
            }
            else
            {
                View.WarningStandard1IconViewItem.Visible = false;
            }

            if ((m_m2101NearEndErrorFree == false) || (m_m2101FarEndErrorFree == false))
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
            // Only switching on loads the page; switching off does nothing.
            if (View.LayerSelectionButtonViewItem.Status)
            {
                LayoutParam.LoadHopPerformanceMonitoringPage();
            }
        }

        private void OnSonetSdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup dbSonetSdhSetup = (IDbSonetSdhSetup)dataModel;
            
            string hoHierarchicalPositionTimeslot = HoLoValueTranslator.GetHoHierarchicalPositionTimeslot(dbSonetSdhSetup.HoPosition.Value);

            // Spaces are removed from the timeslot text, so a timeslot of "1 2" would show as
            // "[12]" after the type.
            View.LayerNameViewItem.Text = string.Format("{0} [{1}]", HoLoValueTranslator.GetHoType(dbSonetSdhSetup.Ho.Value), hoHierarchicalPositionTimeslot.Replace(" ", ""));
        }

        private void OnEpmsStatisticRxG828NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            // Data of another type is ignored and the flag keeps its last value; the same holds in
            // the three handlers below.
            IDbEpmsStatisticRx dbEpmsStatisticRx = data as IDbEpmsStatisticRx;

            if (dbEpmsStatisticRx != null)
            {
                m_g828NearEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxG828FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            IDbEpmsStatisticRx dbEpmsStatisticRx = data as IDbEpmsStatisticRx;

            if (dbEpmsStatisticRx != null)
            {
                m_g828FarEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2101NearEndReceivedHandler(IModelID id, IDbObject data)
        {
            IDbEpmsStatisticRx dbEpmsStatisticRx = data as IDbEpmsStatisticRx;

            if (dbEpmsStatisticRx != null)
            {
                m_m2101NearEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }

        private void OnEpmsStatisticRxM2101FarEndReceivedHandler(IModelID id, IDbObject data)
        {
            IDbEpmsStatisticRx dbEpmsStatisticRx = data as IDbEpmsStatisticRx;

            if (dbEpmsStatisticRx != null)
            {
                m_m2101FarEndErrorFree = ProtocolUtil.IsPmErrorFree(dbEpmsStatisticRx);
            }
        }
	}
}
