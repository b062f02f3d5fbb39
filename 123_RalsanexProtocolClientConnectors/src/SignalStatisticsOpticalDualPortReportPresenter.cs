/*
 * Extends the single-port optical statistics presenter to a second port. The base connect step
 * calls the OnSignalStatisticsConnectModels hook, which here adds a subscription for the port-2
 * receive statistic. The base disconnect step calls OnSignalStatisticsDisconnectView, which here
 * clears the port-2 power cell after the base has cleared port 1. Both ports are formatted by the
 * base SetOpticalConnectorStatistic, using the translator the base creates.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class SignalStatisticsOpticalDualPortReportPresenter : SignalStatisticsOpticalReportPresenter
	{
		#region Members

		/// <summary>
		/// Kept here with the dual-port view type because the base's view field is private and only
		/// knows the port-1 setter.
		/// </summary>
		readonly ISignalStatisticsOpticalDualPortReportView m_transportOpticalPerPortStatusView;
		readonly ISignalStatisticsOpticalDualPortReportModelProvider m_modelProvider;

		#endregion Members

		#region Constructors

		public SignalStatisticsOpticalDualPortReportPresenter(ISignalStatisticsOpticalDualPortReportView view
															  , ISignalStatisticsOpticalDualPortReportModelProvider modelProvider
															  , IModelDistributionManagerFactory modelDistributionManager
															  , IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_transportOpticalPerPortStatusView = view;
			m_modelProvider = modelProvider;
		}


		#endregion Constructors

		#region DbModelApplicationViewPresenter

		protected sealed override void OnSignalStatisticsConnectModels()
		{
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.OpticalConnectorStatisticRx2ID).To(OnOpticalConnectorStatistic2ReceivedHandler).At(DeliveryRate.Instant));
		}

		protected sealed override void OnSignalStatisticsDisconnectView()
		{
			m_transportOpticalPerPortStatusView.PowerIndicator2Text = String.Empty;
		}

		#endregion DbModelApplicationViewPresenter

		#region Helpers

		/// <summary>
		/// A model that is not an IDbOpConnStatisticRx, including null, leaves the text empty, so
		/// the port-2 cell is blanked rather than keeping its last value.
		/// </summary>
		void OnOpticalConnectorStatistic2ReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			var opticalConnectorStatistic = dataModel as IDbOpConnStatisticRx;
			string opticalPowerIndicatorText = String.Empty;
			if (opticalConnectorStatistic != null)
				SetOpticalConnectorStatistic(opticalConnectorStatistic.PowerLevel.State, opticalConnectorStatistic.PowerLevel.Value, ref opticalPowerIndicatorText, m_valueTranslatorDouble);

			m_transportOpticalPerPortStatusView.PowerIndicator2Text = opticalPowerIndicatorText;
		}

		#endregion Helpers
	}
}
