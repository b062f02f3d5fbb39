/*
 * Shows the voltage level of the auxiliary port in a dual-receiver electrical setup. Connecting
 * the models subscribes to the second-receiver electrical statistic model, delivered one tick
 * delayed. Each update is formatted by the base class electrical helper, which also takes the
 * current interface type, into voltage text on the view. Connecting the view labels the port
 * auxiliary Rx, and disconnecting the view clears the voltage text.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DualRxP2TransportElectricalPerPortStatusPresenter : TransportPerPortStatusPresenter
    {
        #region Fields

        /// <summary>
        /// The view is kept under its electrical type so VoltageLevelText can be set directly.
        /// </summary>
        private readonly ITransportElectricalPerPortStatusView m_transportElectricalPerPortStatusView;

        /// <summary>
        /// Provides the second-receiver statistic ID and the Rx interface setup ID.
        /// </summary>
        private readonly IRx2ElectricalTransportPerPortStatusModelProvider m_modelProvider;
        
        private readonly ValueTranslatorDouble m_valueTranslatorDouble;

        #endregion

        public DualRxP2TransportElectricalPerPortStatusPresenter(ITransportElectricalPerPortStatusView view, IRx2ElectricalTransportPerPortStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_transportElectricalPerPortStatusView = view;

            m_modelProvider = modelProvider;

            // One-decimal formatter passed to the base helper for the voltage text.
            m_valueTranslatorDouble = new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal);
        }

        #region PerPortStatusPresenter.OnApplicationConnectView(), OnApplicationDisconnectView()

        protected sealed override void OnTransportPerPortStatusConnectView()
        {
            // Auxiliary position, Rx direction. The third argument is passed as true to the base
            // label helper.
            SetPortDirectionLabel(PortPosition.Auxiliary, TransmissionDirection.Rx, true);
        }

        #endregion

		#region PerPortStatusPresenter.OnApplicationConnectModels(), OnApplicationDisconnectModels()

        protected override void OnTransportPerPortStatusConnectModel()
        {
            // Only the second-receiver statistic is subscribed, and it is delivered one tick
            // delayed.
            ModelDistributionOrder.Add(
                 Distribution
                     .Of(m_modelProvider.ElectricalConnectorStatisticRx2ID)
                     .To(OnElectricalConnectorStatisticReceivedHandler)
                     .At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>
        /// Nothing to undo, because the distribution was added through ModelDistributionOrder.
        /// </summary>
        protected sealed override void OnTransportPerPortStatusDisconnectModel()
        {
        }

        #endregion

		#region PerPortStatusPresenter.Extended.OnDisconnectApplication()

        protected sealed override void OnTransportPerPortStatusDisconnectView()
        {
            // Empties the voltage text so no reading stays on screen after the view is
            // disconnected.
            m_transportElectricalPerPortStatusView.VoltageLevelText = string.Empty;
        }

        #endregion

		#region Model Received Handlers

		private void OnElectricalConnectorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// The incoming model is read as the electrical Rx statistic that was subscribed above.
			IDbElecConnStatisticRx dbElecConnStatisticRx = (dataModel as IDbElecConnStatisticRx);

			// Empty default that is shown if the helper does not write any text.
			string text = string.Empty;

			// The base helper combines the live power state and value, the live amplitude and
			// CurrentInterfaceType, and returns the display string through the ref parameter.
			SetElectricalConnectorStatistic(dbElecConnStatisticRx.LivePowerLevel.State, dbElecConnStatisticRx.LivePowerLevel.Value, dbElecConnStatisticRx.LiveAmplitude.Value, ref text, m_valueTranslatorDouble, CurrentInterfaceType);

			m_transportElectricalPerPortStatusView.VoltageLevelText = text;
		}

		#endregion

        protected override IModelID GetInterfaceModelID()
        {
            // The interface model ID is the Rx setup, which matches this port's Rx direction.
            return m_modelProvider.InterfaceSetupRxID;
        }
    }
}
