/*
 * Shows the received optical power for one connector on a view. At connect it subscribes a handler
 * to the model the provider names by OpticalConnectorStatisticRxID. Each delivered update is
 * turned into text by SetOpticalConnectorStatistic and written to PowerIndicatorText. Connect and
 * disconnect are sealed here and end by calling two empty virtual hooks, so a subclass can only
 * extend them through the hooks, after the base step has run. The translator field is protected so
 * subclasses format their values the same way.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class SignalStatisticsOpticalReportPresenter : DbModelApplicationViewPresenter
	{
		#region Members

		readonly ISignalStatisticsOpticalReportView m_transportOpticalPerPortStatusView;
		readonly ISignalStatisticsOpticalReportModelProvider m_modelProvider;
		protected readonly ValueTranslatorDouble m_valueTranslatorDouble;

		#endregion Members

		#region Constructors

		public SignalStatisticsOpticalReportPresenter(ISignalStatisticsOpticalReportView view
													  , ISignalStatisticsOpticalReportModelProvider modelProvider
													  , IModelDistributionManagerFactory modelDistributionManager
													  , IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_transportOpticalPerPortStatusView = view;
			m_modelProvider = modelProvider;

			m_valueTranslatorDouble = new ValueTranslatorDouble();

			//Assign strings
			view.SignalText = Properties.LanguageResources.Signal;
			// In the shown report section, these cells are already labelled in LoadStrings through
			// a format string. Because the view exists before the presenter, these setters
			// overwrite those labels with the unformatted resource text.
			view.PowerText = Properties.LanguageResources.Power;
		}

		#endregion Constructors

		#region DbModelApplicationViewPresenter

		protected sealed override void OnApplicationConnectModels()
		{
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.OpticalConnectorStatisticRxID).To(OnOpticalConnectorStatisticReceivedHandler).At(DeliveryRate.Instant));
			// Runs after the port-1 subscription has been added, so any subclass subscriptions
			// follow it in ModelDistributionOrder.
			OnSignalStatisticsConnectModels();
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			m_transportOpticalPerPortStatusView.PowerIndicatorText = String.Empty;
			OnSignalStatisticsDisconnectView();
		}

		#endregion DbModelApplicationViewPresenter

		#region template pattern

		protected virtual void OnSignalStatisticsConnectModels()
		{
		}

		protected virtual void OnSignalStatisticsDisconnectView()
		{}

		#endregion template pattern

		#region Helpers

		/// <summary>
		/// The modelID argument is not used; the text depends only on the delivered object.
		/// </summary>
		void OnOpticalConnectorStatisticReceivedHandler(IModelID modelID, Protocol.Instrument.DatabaseTypes.IDbObject dataModel)
		{
			var opticalConnectorStatistic = dataModel as Protocol.Instrument.TFConnectorTypes.IDbOpConnStatisticRx;
			string opticalPowerIndicatorText = String.Empty;
			if (opticalConnectorStatistic != null)
				SetOpticalConnectorStatistic(opticalConnectorStatistic.PowerLevel.State, opticalConnectorStatistic.PowerLevel.Value, ref opticalPowerIndicatorText, m_valueTranslatorDouble);

			m_transportOpticalPerPortStatusView.PowerIndicatorText = opticalPowerIndicatorText;
		}

		/// <summary>
		/// Always assigns the text. Unsupported or Pending gives an empty cell. Unavailable gives "--
		/// " plus the unit. Any other state gives the translated value, a space, then the unit.
		/// </summary>
		protected void SetOpticalConnectorStatistic(Protocol.Instrument.DatabaseTypes.DataState livePowerState, double livePowerDoubleValue, ref string powerIndicatorText, ValueTranslatorDouble valueTranslatorDouble)
		{
			// Because the handler always writes the result, a Pending or Unsupported update
			// replaces any earlier reading with an empty cell, while Unavailable keeps the unit
			// visible behind a placeholder.
			if (livePowerState == Protocol.Instrument.DatabaseTypes.DataState.Unsupported || livePowerState == Protocol.Instrument.DatabaseTypes.DataState.Pending)
				powerIndicatorText = String.Empty;
			else if (livePowerState == Protocol.Instrument.DatabaseTypes.DataState.Unavailable)
				powerIndicatorText = String.Format("-- {0}", Properties.LanguageResources.OpticalPowerLevelUnit);
			else
				powerIndicatorText = String.Format("{0} {1}", valueTranslatorDouble.ValueToString(livePowerDoubleValue), Properties.LanguageResources.OpticalPowerLevelUnit);
		}

		#endregion Helpers
	}
}
