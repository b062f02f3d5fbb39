/*
 * Feeds each received E2 statistic model into three alarm rows of a report view: LOF, AIS and RAI.
 * Registration creates and registers one row presenter per alarm and stores it in a field. View
 * connection then turns on seconds management for each presenter, and view disconnection clears
 * the fields. The model subscription sends E2StatisticRxID to OnE2StatisticRxReceivedHandler. That
 * handler pushes each alarm's data into its presenter, so it depends on registration having set
 * the fields.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DsnPdhE2AlarmsReportPresenter : DbModelApplicationViewPresenter
	{

		#region Private Properties

		private IDsnPdhE2AlarmsReportView View { get; set; }
		private IDsnPdhE2AlarmsReportModelProvider ModelProvider { get; set; }

		#endregion

		#region Ctor
		/// <summary>
		/// The view reaches the base constructor before these null checks run, because a base call
		/// always runs before the constructor body.
		/// </summary>
		public DsnPdhE2AlarmsReportPresenter(IDsnPdhE2AlarmsReportView view
											, IDsnPdhE2AlarmsReportModelProvider modelProvider
											, IModelDistributionManagerFactory modelDistributionManagerFactory
											, IViewItemPresenterFactory viewItemPresenterFactory
											)
			: base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;

		}
		#endregion

		#region IWindowPresenter Overrides
		protected sealed override void OnRegisterViewItemPresenter()
		{
			m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarm);
			m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarm);
			m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarm);

			RegisterViewItemPresenter(m_lofAlarmPresenter);
			RegisterViewItemPresenter(m_aisAlarmPresenter);
			RegisterViewItemPresenter(m_raiAlarmPresenter);
		}

		protected sealed override void OnApplicationConnectView()
		{
			// One decimal translator is shared by all three presenters. Only seconds management is
			// enabled here, with no count or rate columns.
			var decimalTranslator = new ValueTranslatorDecimal();

			m_aisAlarmPresenter.EnableSecondsManagement(decimalTranslator);
			m_raiAlarmPresenter.EnableSecondsManagement(decimalTranslator);
			m_lofAlarmPresenter.EnableSecondsManagement(decimalTranslator);
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			m_lofAlarmPresenter = null;
			m_aisAlarmPresenter = null;
			m_raiAlarmPresenter = null;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// Subscribes the handler to E2StatisticRxID and passes the default DeliveryRate value.
			ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E2StatisticRxID)
										.To(OnE2StatisticRxReceivedHandler)
										.At(default(DeliveryRate)));
		}

		/// <summary>
		/// Left empty, so this class removes nothing for the entry added in
		/// OnApplicationConnectModels.
		/// </summary>
		protected sealed override void OnApplicationDisconnectModels()
		{
		}
		#endregion

		#region Model Callbacks
		/// <summary>
		/// Implicitly private, because it has no access modifier.
		/// </summary>
		void OnE2StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// The cast throws InvalidCastException if the model is not an IDbE2StatisticRx.
			var e2StatisticRx = (IDbE2StatisticRx)dataModel;
			
			// Each alarm type's entry goes to its own presenter. This throws if
			// OnApplicationDisconnectView has already nulled the fields.
			m_lofAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Lof]);
			m_aisAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Ais]);
			m_raiAlarmPresenter.SetDbData(e2StatisticRx.Alarms[E2AlarmType.Rai]);
		}
		#endregion

		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
		private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;
	}
}
