/*
 * Presents received electrical signal statistics for one port. It subscribes to the interface
 * setup model and the electrical connector statistic model, and turns each statistic into level
 * and amplitude texts on the view. The interface handler stores the current interface type, and
 * the statistic handler uses it to pick the level unit, so the units depend on a setup having
 * arrived. Subclasses extend it only through the two virtual hooks, which run at the end of the
 * sealed connect-models and disconnect-view overrides. Subclasses can also reuse the protected
 * static formatter with the protected translator.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class SignalStatisticsElectricalReportPresenter : DbModelApplicationViewPresenter
	{
		/// <summary>
		/// Written by the statistic handler and cleared when the view disconnects.
		/// </summary>
		private readonly ISignalStatisticsElectricalReportView m_transportElectricalPerPortStatusView;
		private readonly ISignalStatisticsElectricalReportModelProvider m_modelProvider;
		/// <summary>
		/// One-decimal float translator created once in the constructor and shared with subclasses
		/// for their extra ports.
		/// </summary>
		protected readonly ValueTranslatorDouble m_valueTranslatorDouble;

		/// <summary>
		/// Holds the enum default until OnInterfaceReceivedHandler first runs; every formatting
		/// call reads it to choose the level unit.
		/// </summary>
		protected InterfaceType CurrentInterfaceType { get; private set; }

		public SignalStatisticsElectricalReportPresenter(
			ISignalStatisticsElectricalReportView view, 
			ISignalStatisticsElectricalReportModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_transportElectricalPerPortStatusView = view;
			m_modelProvider = modelProvider;
			m_valueTranslatorDouble = new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal);

            // Label texts are pushed into the view at construction, replacing whatever the view
            // had set for these three labels.
            view.AmplitudeText = Properties.LanguageResources.Amplitude;
            view.LevelText = Properties.LanguageResources.Level;
            view.SignalText = Properties.LanguageResources.Signal;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// The subclass hook is called only after both base subscriptions have been added to
			// the order.
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceSetupRxID).
                To(OnInterfaceReceivedHandler).At(DeliveryRate.OneTickDelayed));
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorStatisticRxID).
				To(OnElectricalConnectorStatisticReceivedHandler).At(DeliveryRate.OneTickDelayed));

			OnSignalStatisticsConnectModels();
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			// Port-1 texts are blanked first, then the subclass clears any texts of its own.
			m_transportElectricalPerPortStatusView.VoltageLevelText = string.Empty;
			m_transportElectricalPerPortStatusView.AmplitudeLevelText = string.Empty;

			OnSignalStatisticsDisconnectView();
		}

		#region SignalStatistics methods

		protected virtual void OnSignalStatisticsConnectModels()
		{ }

		protected virtual void OnSignalStatisticsDisconnectView()
		{ }

		#endregion

		#region Private Methods

        private void OnInterfaceReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbInterfaceSetup dbInterfaceSetup = dataModel as IDbInterfaceSetup;
            // Stores the interface type for later statistic deliveries only; texts already shown
            // keep their old unit until the next statistic arrives.
            CurrentInterfaceType = dbInterfaceSetup.InterfaceSelection.Value;
        }

		private void OnElectricalConnectorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// A model that is not an IDbElecConnStatisticRx leaves both strings empty, which
			// clears both view texts.
			IDbElecConnStatisticRx dbElecConnStatisticRx = dataModel as IDbElecConnStatisticRx;
            string powerLevelString = string.Empty;
            string powerAmplitudeLevelString = string.Empty;

			if (dbElecConnStatisticRx != null)
			{
                SetElectricalConnectorStatistic(
                    dbElecConnStatisticRx.PowerLevel.State,
                    dbElecConnStatisticRx.PowerLevel.Value,
                    dbElecConnStatisticRx.Amplitude.Value,
                    ref powerLevelString,
                    ref powerAmplitudeLevelString,
                    m_valueTranslatorDouble,
                    CurrentInterfaceType);
			}
			
			m_transportElectricalPerPortStatusView.VoltageLevelText = powerLevelString;
            m_transportElectricalPerPortStatusView.AmplitudeLevelText = powerAmplitudeLevelString;
		}

        /// <summary>
        /// Builds "value unit" strings for level and amplitude. For example, a Readonly level of 2.0
        /// becomes "2.0 " followed by the unit. NotAvailable gives "-- " followed by the unit, and
        /// any other state gives empty text.
        /// </summary>
        protected static void SetElectricalConnectorStatistic(
            DataState livePowerState,
            double livePowerLevelDoubleValue,
            double liveAmplitureDoubleValue,
            ref string voltageLevelText, 
            ref string amplitudeLevelText,
            ValueTranslatorDouble valueTranslatorDouble,
            InterfaceType interfaceType)
        {
            // The amplitude unit is fixed; only the level unit depends on the interface type.
            string amplitudeUnit = Properties.LanguageResources.ElectricalAmplitudeUnit;
            string localVoltageLevelText = string.Empty;
            string localAmplitudeLevelText = string.Empty;
            bool ok = true;            
            string voltageUnit;

            // Ds1 and Ds3 share their own level unit, and every other interface type uses the
            // general electrical level unit.
            if ((interfaceType == InterfaceType.Ds1) || (interfaceType == InterfaceType.Ds3))
            {
                voltageUnit = Properties.LanguageResources.Ds1Ds3ElectricalPowerLevelUnit;
            }
            else
            {
                voltageUnit = Properties.LanguageResources.ElectricalPowerLevelUnit;
            }
            
            // The power level's state alone decides the result for both outputs, so the amplitude
            // is formatted or blanked together with the level.
            if (livePowerState == DataState.Unavailable)
            {
                localVoltageLevelText = "--";
                localAmplitudeLevelText = "--";
            }
            else if (livePowerState == DataState.Readonly)
            {
                // Both numbers go through the same translator, so with amplitude 1.5 the amplitude
                // output becomes "1.5 " followed by the amplitude unit.
                localVoltageLevelText = valueTranslatorDouble.ValueToString(livePowerLevelDoubleValue);
                localAmplitudeLevelText = valueTranslatorDouble.ValueToString(liveAmplitureDoubleValue);
            }
            else
            {
                // Any state other than Unavailable or Readonly falls through to this branch, and both
                // outputs are cleared.
                ok = false;
            }
			// Both ref outputs are assigned on every path, so the caller's initial values never
			// survive the call.
			if (ok)
			{
                voltageLevelText = string.Format("{0} {1}", localVoltageLevelText, voltageUnit);
                amplitudeLevelText = string.Format("{0} {1}", localAmplitudeLevelText, amplitudeUnit);
			}
			else
			{
                voltageLevelText = string.Empty;
                amplitudeLevelText = string.Empty;
			}
        }
		#endregion
    }
}
