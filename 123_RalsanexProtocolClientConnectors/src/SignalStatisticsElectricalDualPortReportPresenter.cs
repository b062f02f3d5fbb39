/*
 * Adds a second port to the single-port electrical statistics presenter. It makes one extra
 * subscription through the base's OnSignalStatisticsConnectModels hook. The port-2 statistic is
 * formatted with the base's shared static formatter and translator and with the last interface
 * type the base received. The port-2 texts are blanked in the base's disconnect-view hook.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class SignalStatisticsElectricalDualPortReportPresenter : SignalStatisticsElectricalReportPresenter
	{
		/// <summary>
		/// Same view instance the base holds, typed as the dual-port interface so that the port-2
		/// setters can be reached.
		/// </summary>
		private readonly ISignalStatisticsElectricalDualPortReportView m_transportElectricalPerPortStatusView;
		private readonly ISignalStatisticsElectricalDualPortReportModelProvider m_modelProvider;

		public SignalStatisticsElectricalDualPortReportPresenter(
			ISignalStatisticsElectricalDualPortReportView view, 
			ISignalStatisticsElectricalDualPortReportModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_transportElectricalPerPortStatusView = view;
			m_modelProvider = modelProvider;
		}

		/// <summary>
		/// The base calls this after adding its own two subscriptions, so the port-2 statistic is
		/// placed last in the order.
		/// </summary>
		protected override void OnSignalStatisticsConnectModels()
        {
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorStatisticRx2ID).
				To(OnElectricalConnectorStatistic2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

		protected sealed override void OnSignalStatisticsDisconnectView()
		{
			// Only port 2 is cleared here. The base clears port 1.
			m_transportElectricalPerPortStatusView.VoltageLevel2Text = string.Empty;
			m_transportElectricalPerPortStatusView.AmplitudeLevel2Text = string.Empty;
		}

		#region Private Methods

		private void OnElectricalConnectorStatistic2ReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// A model that is not an IDbElecConnStatisticRx leaves both strings empty, which
			// blanks the port-2 cells instead of throwing.
			IDbElecConnStatisticRx dbElecConnStatisticRx = dataModel as IDbElecConnStatisticRx;
            string powerLevelString = string.Empty;
            string powerAmplitudeLevelString = string.Empty;

			if (dbElecConnStatisticRx != null)
			{
                // CurrentInterfaceType is whatever the base's interface handler last stored; until
                // an interface setup arrives it holds the enum default.
                SignalStatisticsElectricalReportPresenter.SetElectricalConnectorStatistic(
                    dbElecConnStatisticRx.PowerLevel.State,
                    dbElecConnStatisticRx.PowerLevel.Value,
                    dbElecConnStatisticRx.Amplitude.Value,
                    ref powerLevelString,
                    ref powerAmplitudeLevelString,
                    m_valueTranslatorDouble,
                    CurrentInterfaceType);
			}
			
			m_transportElectricalPerPortStatusView.VoltageLevel2Text = powerLevelString;
			m_transportElectricalPerPortStatusView.AmplitudeLevel2Text = powerAmplitudeLevelString;
		}

		#endregion
    }
}
