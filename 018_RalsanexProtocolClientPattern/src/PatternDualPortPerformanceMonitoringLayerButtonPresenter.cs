/*
 * Shows a BERT layer button with two standards, G.821 and M.2100 OOSM, and marks each standard
 * with a warning icon when its statistics on either of two ports are not error free. Four
 * received-statistics models, one per standard and port, are routed to handlers that each store an
 * error-free flag. The end-of-delivery override then combines the port 1 and port 2 flags of each
 * standard into that standard's icon visibility. Connecting the view hides both icons and
 * subscribes to the layer selection button, which loads the dual-port performance monitoring page;
 * disconnecting removes that subscription.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.Pattern
{
	[ComponentType( ComponentTypeName = ClientComponentTypeName.PatternType )]
	public class PatternDualPortPerformanceMonitoringLayerButtonPresenter : DbModelApplicationViewPresenter
	{
		/// <summary>
		/// The four flags start false, so if the end-of-delivery step runs before any statistic
		/// arrives, both warning icons are shown.
		/// </summary>
		private bool m_epmsG821IsmP1IsErrorFree;
		private bool m_epmsM2100OosmP1IsErrorFree;
		private bool m_epmsG821IsmP2IsErrorFree;
		private bool m_epmsM2100OosmP2IsErrorFree;

		private IEpmsLayerButtonView View
		{
			get;
			set;
		}

		private IPatternDualPortPerformanceMonitoringModelProvider ModelProvider
		{
			get;
			set;
		}

		private IPatternDualPortPerformanceMonitoringLayerButtonLayoutParam LayoutParam
		{
			get;
			set;
		}
		
		public PatternDualPortPerformanceMonitoringLayerButtonPresenter(IEpmsLayerButtonView view,
			IPatternDualPortPerformanceMonitoringModelProvider modelProvider,
			IPatternDualPortPerformanceMonitoringLayerButtonLayoutParam layoutParam,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			// Only these three arguments are checked here; the two factory arguments go straight
			// to the base constructor.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
		}

		#region DbModelAplicationViewPresenter implementation

		protected sealed override void OnRegisterViewItemPresenter()
		{
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// Each registration ties one model ID to the handler that sets the matching flag, so
			// the standard and port in the ID, the handler and the field must stay aligned.
			ModelDistributionOrder.Add(
				Distribution.Of(ModelProvider.PatternDualPortEpmsG821IsmModelProvider.EpmsStatisticRxNearEndPort1ID)
				            .To(OnEpmsStatisticRxG821NearEndPort1ReceivedHandler)
				            .At(DeliveryRate.OneTickDelayed));

			ModelDistributionOrder.Add(
				Distribution.Of(ModelProvider.PatternDualPortEpmsM2100OosmModelProvider.EpmsStatisticRxNearEndPort1ID)
				            .To(OnEpmsStatisticRxM2100OosmNearEndPort1ReceivedHandler)
				            .At(DeliveryRate.OneTickDelayed));

			ModelDistributionOrder.Add(
				Distribution.Of(ModelProvider.PatternDualPortEpmsG821IsmModelProvider.EpmsStatisticRxNearEndPort2ID)
				            .To(OnEpmsStatisticRxG821NearEndPort2ReceivedHandler)
				            .At(DeliveryRate.OneTickDelayed));

			ModelDistributionOrder.Add(
				Distribution.Of(ModelProvider.PatternDualPortEpmsM2100OosmModelProvider.EpmsStatisticRxNearEndPort2ID)
				            .To(OnEpmsStatisticRxM2100OosmNearEndPort2ReceivedHandler)
				            .At(DeliveryRate.OneTickDelayed));
		}

		protected sealed override void OnApplicationDisconnectModels()
		{
		}

		protected sealed override void OnApplicationConnectView()
		{
			View.LayerNameViewItem.Text = LanguageResources.Bert;
			View.Mode = EpmsLayerButtonMode.TwoStandardButton;

			// Both icons start hidden when the view connects; only the end-of-delivery override
			// turns them on.
			View.WarningStandard1IconViewItem.Visible = false;
			View.WarningStandard2IconViewItem.Visible = false;
			View.Standard1ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.G821;
			View.Standard2ViewItem.Text = PerformanceMonitoring.Properties.LanguageResources.M2100OOSM;

			View.LayerSelectionButtonViewItem.StatusChanged += LayerSelectionButtonViewItem_StatusChanged;
		}

		protected override void OnApplicationDisconnectView()
		{
			View.LayerSelectionButtonViewItem.StatusChanged -= LayerSelectionButtonViewItem_StatusChanged;
		}

		protected override void OnEndShipmentDelivery()
		{
			// An icon shows when either port is not error free. For example, G.821 port 1 error
			// free and port 2 not gives !true || !false = true, so the first icon is visible.
			View.WarningStandard1IconViewItem.Visible = !m_epmsG821IsmP1IsErrorFree || !m_epmsG821IsmP2IsErrorFree;
			View.WarningStandard2IconViewItem.Visible = !m_epmsM2100OosmP1IsErrorFree || !m_epmsM2100OosmP2IsErrorFree;
		}
		
		#endregion

		private void LayerSelectionButtonViewItem_StatusChanged(object sender, System.EventArgs e)
		{
			// Only a change to true loads the page; a change to false is ignored.
			if(View.LayerSelectionButtonViewItem.Status) 
			{
				LayoutParam.LoadPatternDualPortPerformanceMonitoringPage();
			}
		}

		private void OnEpmsStatisticRxG821NearEndPort1ReceivedHandler(IModelID id, IDbObject data)
		{
			// Data that is not an IDbEpmsStatisticRx, null included, leaves the flag at its
			// previous value.
			IDbEpmsStatisticRx model = data as IDbEpmsStatisticRx;

			if(model != null)
			{
				m_epmsG821IsmP1IsErrorFree = ProtocolUtil.IsPmErrorFree(model);
			}
		}

		private void OnEpmsStatisticRxM2100OosmNearEndPort1ReceivedHandler(IModelID id, IDbObject data)
		{
			IDbEpmsStatisticRx model = data as IDbEpmsStatisticRx;

			if(model != null)
			{
				m_epmsM2100OosmP1IsErrorFree = ProtocolUtil.IsPmErrorFree(model);
			}
		}

		private void OnEpmsStatisticRxG821NearEndPort2ReceivedHandler(IModelID id, IDbObject data)
		{
			IDbEpmsStatisticRx model = data as IDbEpmsStatisticRx;

			if(model != null)
			{
				m_epmsG821IsmP2IsErrorFree = ProtocolUtil.IsPmErrorFree(model);
			}
		}

		private void OnEpmsStatisticRxM2100OosmNearEndPort2ReceivedHandler(IModelID id, IDbObject data)
		{
			IDbEpmsStatisticRx model = data as IDbEpmsStatisticRx;

			if(model != null)
			{
				m_epmsM2100OosmP2IsErrorFree = ProtocolUtil.IsPmErrorFree(model);
			}
		}
	}
}
