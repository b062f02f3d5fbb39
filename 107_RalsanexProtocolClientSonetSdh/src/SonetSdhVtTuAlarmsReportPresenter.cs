/*
 * Feeds a SONET/SDH low-order path (VT/TU) alarm report view from instrument statistics.
 * Registration creates one alarm item presenter for each of the view's sixteen alarm slots and
 * registers it with the base presenter. Connecting the view gives every item seconds management
 * through one shared decimal translator. Connecting the models subscribes three handlers, all
 * delivered one tick delayed, which copy alarm entries into the item presenters. The later hooks
 * and the handlers dereference the fields set during registration without null checks, so
 * registration must run before them and they must not run after the view is disconnected.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	/// Keeps the injected view, model provider and layout parameter, and holds ten low-order path
	/// alarm item presenters plus six tandem connection monitoring (TCM) item presenters.
	/// </summary>
	public class SonetSdhVtTuAlarmsReportPresenter : DbModelApplicationViewPresenter
	{
		/// <summary>
		/// Supplies the SONET/SDH mode pushed to the view, and the LoType that decides which path
		/// statistics handler is subscribed.
		/// </summary>
		private ISonetSdhFeatureReportLayoutParam LayoutParam { get; set; }
		private ISonetSdhVtTuAlarmsReportView View { get; set; }
		private ISonetSdhVtTuAlarmsReportModelProvider ModelProvider { get; set; }

		public SonetSdhVtTuAlarmsReportPresenter(ISonetSdhVtTuAlarmsReportView view, 
			ISonetSdhVtTuAlarmsReportModelProvider modelProvider, 
			IModelDistributionManagerFactory modelDistributionManagerFactory, 
			IViewItemPresenterFactory viewItemPresenterFactory,
			ISonetSdhFeatureReportLayoutParam layoutParam)
			: base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			// Only these three arguments are checked here; the two factories go straight to the
			// base constructor.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
		}

		protected sealed override void OnRegisterViewItemPresenter()
		{
			// Each call wraps one view alarm slot, so field and slot stay paired one to one;
			// adding an alarm means creating, registering, enabling, clearing and filling a new
			// field in every hook below.
			m_loAisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
			m_loLopAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LopAlarm);
			m_loRfiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RfiAlarm);
			m_loTimAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TimAlarm);
			m_loPlmAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PlmAlarm);
			m_loUneqAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.UneqAlarm);
			m_loRdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RdiAlarm);
			// The Vsd, Vcd and Vpd fields are bound to the view's ErdiSd, ErdiCd and ErdiPd slots.
			m_loVsdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.ErdiSdAlarm);
			m_loVcdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.ErdiCdAlarm);
			m_loVpdAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.ErdiPdAlarm);
			m_tcmUneqAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcUneqAlarm);
			m_tcmLtcAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcLtcAlarm);
			m_tcmIAisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcIaisAlarm);
			m_tcmOdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcOdiAlarm);
			m_tcmTimAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcTimAlarm);
			m_tcmRdiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.TcRdiAlarm);

			// Registration follows the same order as creation, low-order items first, then TCM
			// items.
			RegisterViewItemPresenter(m_loAisAlarmPresenter);
			RegisterViewItemPresenter(m_loLopAlarmPresenter);
			RegisterViewItemPresenter(m_loRfiAlarmPresenter);
			RegisterViewItemPresenter(m_loTimAlarmPresenter);
			RegisterViewItemPresenter(m_loPlmAlarmPresenter);
			RegisterViewItemPresenter(m_loUneqAlarmPresenter);
			RegisterViewItemPresenter(m_loRdiAlarmPresenter);
			RegisterViewItemPresenter(m_loVsdAlarmPresenter);
			RegisterViewItemPresenter(m_loVcdAlarmPresenter);
			RegisterViewItemPresenter(m_loVpdAlarmPresenter);
			RegisterViewItemPresenter(m_tcmUneqAlarmPresenter);
			RegisterViewItemPresenter(m_tcmLtcAlarmPresenter);
			RegisterViewItemPresenter(m_tcmIAisAlarmPresenter);
			RegisterViewItemPresenter(m_tcmOdiAlarmPresenter);
			RegisterViewItemPresenter(m_tcmTimAlarmPresenter);
			RegisterViewItemPresenter(m_tcmRdiAlarmPresenter);
		}

		protected sealed override void OnApplicationConnectView()
		{
			// One translator instance is shared by all sixteen item presenters rather than one per
			// item.
			var loValueTranslator = new ValueTranslatorDecimal();

			m_loAisAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loLopAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loRfiAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loTimAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loPlmAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loUneqAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loRdiAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loVsdAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loVcdAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_loVpdAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_tcmUneqAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_tcmLtcAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_tcmIAisAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_tcmOdiAlarmPresenter.EnableSecondsManagement(loValueTranslator);			
			m_tcmTimAlarmPresenter.EnableSecondsManagement(loValueTranslator);
			m_tcmRdiAlarmPresenter.EnableSecondsManagement(loValueTranslator);
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			// Clears every item presenter reference; the handlers below dereference these fields
			// without checking for null.
			m_loAisAlarmPresenter = null;
			m_loLopAlarmPresenter = null;
			m_loRfiAlarmPresenter = null;
			m_loTimAlarmPresenter = null;
			m_loPlmAlarmPresenter = null;
			m_loUneqAlarmPresenter = null;
			m_loRdiAlarmPresenter = null;
			m_loVsdAlarmPresenter = null;
			m_loVcdAlarmPresenter = null;
			m_loVpdAlarmPresenter = null;

			m_tcmUneqAlarmPresenter = null;
			m_tcmLtcAlarmPresenter = null;
			m_tcmIAisAlarmPresenter = null;
			m_tcmOdiAlarmPresenter = null;
			m_tcmTimAlarmPresenter = null;
			m_tcmRdiAlarmPresenter = null;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// The mode is copied from the layout parameter on each model connect, before any
			// subscription is made.
			View.SonetSdhMode = LayoutParam.SonetSdhMode;
			
			// TCM configuration sets View.LoTcmEnabled, which OnLopTcmStatsChanged reads as its
			// gate, so TCM alarms only update after a configuration delivery has enabled TCM.
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmConfigurationRxID).To(OnLopTcmConfigChanged).At(DeliveryRate.OneTickDelayed));
			// The same statistic model ID is routed to different handlers: TU-3 data is read with
			// SdhPathAlarmType keys, and every other LoType is read with SdhLowPathAlarmType keys.
			if(LayoutParam.LoType == LoType.Tu3)
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopStatisticRxID).To(OnLopTu3StatisticRxHandler).At(DeliveryRate.OneTickDelayed));
			}
			else
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopStatisticRxID).To(OnLopAlamErrorChanged).At(DeliveryRate.OneTickDelayed));

			}
			
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmStatisticRxID).To(OnLopTcmStatsChanged).At(DeliveryRate.OneTickDelayed));
		}

		

		/// <summary>
		/// Nothing is done here when the models disconnect.
		/// </summary>
		protected sealed override void OnApplicationDisconnectModels()
		{
		}
		
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loAisAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loLopAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loRfiAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loTimAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loPlmAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loUneqAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loRdiAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loVsdAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loVcdAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_loVpdAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmUneqAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmLtcAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmIAisAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmOdiAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmTimAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_tcmRdiAlarmPresenter;

		#region HANDLERS

		/// <summary>
		/// Uses a direct cast, so a data model of another type throws an InvalidCastException here
		/// instead of being ignored or guarded.
		/// </summary>
		void OnLopTcmConfigChanged(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
		{
			IDbTcmConfigurationRx loStsPathConfig = (IDbTcmConfigurationRx)dataModel;
			View.LoTcmEnabled = loStsPathConfig.TcmEnable.Value;
		}

		void OnLopTu3StatisticRxHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
		{
			// A data model of another type leaves the low-order items unchanged without raising an
			// error, unlike the non-TU-3 handler.
			IDbBasePathStatisticRx loStsPathStats = dataModel as IDbBasePathStatisticRx;

			if (loStsPathStats != null)
			{
				// The ErdiPsd, ErdiPcd and ErdiPpd entries go to the Vsd, Vcd and Vpd presenters;
				// the RFI presenter receives no data in this path.
				m_loAisAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.Ais]);
				m_loLopAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.Lop]);
				m_loTimAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.Tim]);
				m_loPlmAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.Plm]);
				m_loUneqAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.Uneq]);
				m_loRdiAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.Rdi]);
				m_loVsdAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.ErdiPsd]);
				m_loVcdAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.ErdiPcd]);
				m_loVpdAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhPathAlarmType.ErdiPpd]);
				// The RFI slot is hidden on every TU-3 delivery because no path alarm entry is
				// mapped to it.
				View.RfiAlarm.Visible = false;
			}
		}

		void OnLopAlamErrorChanged(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
		{
			// This path expects IDbLpStatisticRx and fills all ten low-order items, including RFI.
			IDbLpStatisticRx loStsPathStats = dataModel as IDbLpStatisticRx;

			// A data model of the wrong type fails with an ApplicationException before any item is
			// updated.
			Guard.ThrowIfTrue(loStsPathStats == null, new System.ApplicationException("dataModel must be of type IDbLpStatisticRx"));

			m_loAisAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.Ais]);
			m_loLopAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.Lop]);
			m_loRfiAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.Rfi]);
			m_loTimAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.Tim]);
			m_loPlmAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.Plm]);
			m_loUneqAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.Uneq]);
			m_loRdiAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.Rdi]);
			// The ErdiVsd, ErdiVcd and ErdiVpd entries map to the ErdiSd, ErdiCd and ErdiPd view
			// slots through the presenters created in registration.
			m_loVsdAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.ErdiVsd]);
			m_loVcdAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.ErdiVcd]);
			m_loVpdAlarmPresenter.SetDbData(loStsPathStats.Alarms[SdhLowPathAlarmType.ErdiVpd]);
		}

		void OnLopTcmStatsChanged(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
		{
			IDbTcmStatisticRx loTcmStats = dataModel as IDbTcmStatisticRx;

			// The enable check runs before the type check, so while TCM is disabled a wrong-typed
			// model is not reported and the TCM items keep their last values.
			if (false == View.LoTcmEnabled)
			{
				return;
			}

			// When TCM is enabled, a null or wrong-typed data model raises an
			// ApplicationException.
			Guard.ThrowIfTrue(loTcmStats == null, new System.ApplicationException("dataModel must be of type IDbTcmStatisticRx"));

			// The six TCM alarms are copied by TcmAlarmType into their own item presenters, which
			// stay separate from the low-order path items.
			m_tcmUneqAlarmPresenter.SetDbData(loTcmStats.Alarms[TcmAlarmType.Uneq]);
			m_tcmLtcAlarmPresenter.SetDbData(loTcmStats.Alarms[TcmAlarmType.Ltc]);
			m_tcmIAisAlarmPresenter.SetDbData(loTcmStats.Alarms[TcmAlarmType.IAis]);
			m_tcmOdiAlarmPresenter.SetDbData(loTcmStats.Alarms[TcmAlarmType.Odi]);
			m_tcmTimAlarmPresenter.SetDbData(loTcmStats.Alarms[TcmAlarmType.Tim]);
			m_tcmRdiAlarmPresenter.SetDbData(loTcmStats.Alarms[TcmAlarmType.Rdi]);
		}

		#endregion
	}
}
