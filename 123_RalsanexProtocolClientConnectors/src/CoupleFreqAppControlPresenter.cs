/*
 * Binds a coupled receive/transmit frequency view to database models through five item presenters:
 * receive and transmit frequency, receive and transmit offset, and offset status. Incoming receive
 * and transmit models go to two handlers, which push their values into those presenters. Edits
 * from the view flow back through two callbacks, which write the transmit offset and status into
 * the provider's transmit operation. The handlers read presenter fields that are assigned during
 * registration, so models must not be delivered before OnRegisterViewItemPresenter has run.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System;
    using Kernos.Framework.Core;
    using Instrument.DatabaseTypes;
    using Instrument.FrameworkTypes.BaseInstrument;
    using Instrument.FrameworkTypes.BaseApplication;
    using Instrument.TFConnectorTypes;
    using Application.ModelViewPresenter;
    using Application.ModelServices;
    using Application.FrameworkTypes;
    using Application.Core;
    using Instrument.TFEthernetInterfaceTypes;
    using ConnectorsInternalModelServices;
    using Kernos.UI.Framework.TextInput;

    public class CoupleFreqAppControlPresenter : DbModelApplicationViewPresenter
    {
        private readonly ICoupledFrequencyView m_view;
        private readonly IFrequencyTxRxModelProvider m_modelProvider;
        /// <summary>
        /// Assigned in OnRegisterViewItemPresenter, not in the constructor, so these stay null
        /// until the base class triggers registration.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_frequencyRxPresenter;
        private IDbDataValueTextViewItemPresenter m_frequencyTxPresenter;
        private IDbDataFrequencyOffsetViewItemPresenter m_frequencyOffsetRxPresenter;
        private IDbDataDoubleIncrementalTextViewItemPresenter m_frequencyOffsetTxPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_frequencyOffsetStatusPresenter;

        public CoupleFreqAppControlPresenter(ICoupledFrequencyView view, IFrequencyTxRxModelProvider frequencyTxRxModelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : 
            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(frequencyTxRxModelProvider, "interfaceConfigurationModelProvider");

            m_view = view;
            m_modelProvider = frequencyTxRxModelProvider;
        }

        protected override void OnRegisterViewItemPresenter()
        {
            // The receive and transmit frequencies use identical translator settings, so a change
            // to the display format belongs on both lines.
            m_frequencyRxPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.FrequencyRx, new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 0.000001d));
            m_frequencyTxPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.FrequencyTx, new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 0.000001d));

            // The receive offset gets no change callback; its value comes only from incoming
            // receive models.
            m_frequencyOffsetRxPresenter = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(m_view.FrequencyOffsetRx, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(), FrequencyOffsetUnit.Ppm);
            // Only the transmit offset is editable. Each value the user enters is reported to
            // OnFrequencyOffsetTxStatusChanged.
            m_frequencyOffsetTxPresenter = ViewItemPresenterFactory.CreateDbDataDoubleIncrementalTextViewItemPresenter(m_view.FrequencyOffsetTx, OnFrequencyOffsetTxStatusChanged, new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal), 0.1D, 0.1D, "Frequency Offset", InputManagerCreatorHelper.CreateFloatTextInputManager);
            // A change of the boolean status item is reported to OnFrequencyOffsetStatusChanged.
            m_frequencyOffsetStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FreqOffsetStatus, OnFrequencyOffsetStatusChanged);
            RegisterViewItemPresenter(m_frequencyRxPresenter);
            RegisterViewItemPresenter(m_frequencyTxPresenter);
            RegisterViewItemPresenter(m_frequencyOffsetRxPresenter);
            RegisterViewItemPresenter(m_frequencyOffsetTxPresenter);
            RegisterViewItemPresenter(m_frequencyOffsetStatusPresenter);

        }

        protected override void OnApplicationConnectModels()
        {
            // Only the receive and transmit frequency models are subscribed; offset and status
            // arrive inside the transmit model. Both are client database models, which ship only at once.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyRxID).To(OnFrequencyRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyTxID).To(OnFrequencyTxReceivedHandler).At(DeliveryRate.Instant));

        }

        private void OnFrequencyOffsetStatusChanged(bool args)
        {
            // The value goes to the transmit operation, and the presenter is set from the model
            // again when the next transmit model reaches OnFrequencyTxReceivedHandler.
            m_modelProvider.FrequencyTxOperation.FrequencyOffsetStatus = args;
        }

        private void OnFrequencyOffsetTxStatusChanged(double args)
        {
            m_modelProvider.FrequencyTxOperation.FrequencyOffsetTx = args;
        }

        private void OnFrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model that does not implement the receive interface falls through to the throw;
            // the early return keeps valid models away from it.
            var dbModel = dataModel as IDbFrequencyRx;
            if (dbModel != null)
            {
                m_frequencyRxPresenter.SetDbData(dbModel.LiveFrequencyRx);
                m_frequencyOffsetRxPresenter.SetDbData(dbModel.LiveFrequencyOffsetRx);
                return;
            }
            Guard.Throw(new ApplicationException("dataModel must be of type IDbFrequencyTx"));
        }

        private void OnFrequencyTxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // One transmit model sets three presenters at once, including the offset and status
            // that the view can edit.
            var dbModel = dataModel as IDbFrequencyTx;
            if (dbModel != null)
            {
                m_frequencyTxPresenter.SetDbData(dbModel.FrequencyTx);
                m_frequencyOffsetTxPresenter.SetDbData(dbModel.FrequencyOffsetTx);
                m_frequencyOffsetStatusPresenter.SetDbData(dbModel.FrequencyOffsetStatus);
                return;
            }
            Guard.Throw(new ApplicationException("dataModel must be of type IDbFrequencyTx"));
        }
    }
}
