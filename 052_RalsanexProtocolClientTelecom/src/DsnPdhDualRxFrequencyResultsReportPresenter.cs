/*
 * Shows the received frequency and frequency offset results for two receive ports in a report,
 * with each port fed from its own database model. OnRegisterViewItemPresenter builds four display
 * presenters per port from the view's value controls, links each one to its label and registers
 * them. OnApplicationConnectModels then subscribes one handler per port model with instant
 * delivery. Each handler casts the incoming model to IDbFrequencyRx and pushes that port's
 * received frequency, current offset and peak positive and negative offsets into its presenters,
 * together with the record's alarm thresholds. Disconnecting the view drops all eight presenter
 * references.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhDualRxFrequencyResultsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Member Variables, Properties
        /// <summary>
        /// Port 1 presenters: three offset fields shown in ppm with one decimal and alarm
        /// thresholds, plus the received frequency.
        /// </summary>
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxNegOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxPosOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_offsetValue;
        private IDbDataDoubleTextViewItemPresenter m_rxFreqValue;

        /// <summary>
        /// Port 2 counterparts of the fields above, written only by FrequencyRx2ReceivedHandler.
        /// </summary>
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxNegOffsetValue2;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxPosOffsetValue2;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_offsetValue2;
        private IDbDataDoubleTextViewItemPresenter m_rxFreqValue2;

        private IDsnPdhDualRxFrequencyResultsReportView View { get; set; }
        private IDsnPdhDualRxFrequencyResultsReportModelProvider ModelProvider { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Guard rejects a null view or model provider before either is stored. The view also goes
        /// to the base class, and the model provider supplies the two model IDs subscribed in
        /// OnApplicationConnectModels.
        /// </summary>
        public DsnPdhDualRxFrequencyResultsReportPresenter(IDsnPdhDualRxFrequencyResultsReportView view, IDsnPdhDualRxFrequencyResultsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region ApplicationViewPresenterBase Members
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each offset presenter gets the factory's shared data-state helper and user blocker,
            // a one-decimal translator and the ppm unit. LinkStateDependantViewItem then attaches
            // the matching label as a state-dependent item.
            m_maxNegOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.P1MaxNegOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_maxNegOffsetValue.LinkStateDependantViewItem(View.P1MaxNegOffsetLabel);

            m_maxPosOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.P1MaxPosOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_maxPosOffsetValue.LinkStateDependantViewItem(View.P1MaxPosOffsetLabel);

            m_offsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.P1OffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_offsetValue.LinkStateDependantViewItem(View.P1OffsetLabel);

            // The received frequency uses a plain double presenter with no thresholds and no unit.
            // Its translator gets a signed two-decimal mask and a 0.000001 factor.
            m_rxFreqValue = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.P1RxFreqValue, new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal, 0.000001D));
            m_rxFreqValue.LinkStateDependantViewItem(View.P1RxFreqLabel);

            m_maxNegOffsetValue2 = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.P2MaxNegOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_maxNegOffsetValue2.LinkStateDependantViewItem(View.P2MaxNegOffsetLabel);

            m_maxPosOffsetValue2 = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.P2MaxPosOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_maxPosOffsetValue2.LinkStateDependantViewItem(View.P2MaxPosOffsetLabel);

            m_offsetValue2 = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.P2OffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_offsetValue2.LinkStateDependantViewItem(View.P2OffsetLabel);

            m_rxFreqValue2 = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.P2RxFreqValue, new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal, 0.000001D));
            m_rxFreqValue2.LinkStateDependantViewItem(View.P2RxFreqLabel);

            // Registration starts only after all eight presenters and their label links exist.
            // Port 1 items are registered before port 2, each port in the order frequency, offset,
            // max negative, max positive.
            RegisterViewItemPresenter(m_rxFreqValue);
            RegisterViewItemPresenter(m_offsetValue);
            RegisterViewItemPresenter(m_maxNegOffsetValue);
            RegisterViewItemPresenter(m_maxPosOffsetValue);

            RegisterViewItemPresenter(m_rxFreqValue2);
            RegisterViewItemPresenter(m_offsetValue2);
            RegisterViewItemPresenter(m_maxNegOffsetValue2);
            RegisterViewItemPresenter(m_maxPosOffsetValue2);
        }

        /// <summary>
        /// Nothing extra happens when the view connects, because the presenters are created in
        /// OnRegisterViewItemPresenter.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
        }

        /// <summary>
        /// Releases all eight presenter references created in OnRegisterViewItemPresenter.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_rxFreqValue = null;
            m_offsetValue = null;
            m_maxNegOffsetValue = null;
            m_maxPosOffsetValue = null;

            m_rxFreqValue2 = null;
            m_offsetValue2 = null;
            m_maxNegOffsetValue2 = null;
            m_maxPosOffsetValue2 = null;
        }

        /// <summary>
        /// Adds one distribution per port model and routes each ID to its own handler at
        /// DeliveryRate.Instant, so port 1 and port 2 values always land in separate presenters.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.FrequencyRxID).To(FrequencyRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.FrequencyRx2ID).To(FrequencyRx2ReceivedHandler).At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }
        #endregion

        /// <summary>
        /// Handles port 1 model deliveries. A model that is null or not an IDbFrequencyRx is
        /// ignored, and the displayed values stay as they were.
        /// </summary>
        private void FrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbFrequencyRx dbFrequencyRx = dataModel as IDbFrequencyRx;

            if (dbFrequencyRx != null)
            {
                m_rxFreqValue.SetDbData(dbFrequencyRx.FrequencyRx);
                // All three offset presenters get the same above and below thresholds from this
                // record. Each gets them just before its value, so the value and thresholds shown
                // come from one record.
                m_offsetValue.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_offsetValue.SetDbData(dbFrequencyRx.FrequencyOffsetRx);
                m_maxPosOffsetValue.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_maxPosOffsetValue.SetDbData(dbFrequencyRx.FrequencyPositiveOffsetRx);
                m_maxNegOffsetValue.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_maxNegOffsetValue.SetDbData(dbFrequencyRx.FrequencyNegativeOffsetRx);
            }
        }

        /// <summary>
        /// Port 2 twin of FrequencyRxReceivedHandler that writes only the P2 presenters. Any change
        /// to the field mapping in one handler has to be repeated in the other.
        /// </summary>
        private void FrequencyRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbFrequencyRx dbFrequencyRx = dataModel as IDbFrequencyRx;

            if (dbFrequencyRx != null)
            {
                m_rxFreqValue2.SetDbData(dbFrequencyRx.FrequencyRx);
                m_offsetValue2.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_offsetValue2.SetDbData(dbFrequencyRx.FrequencyOffsetRx);
                m_maxPosOffsetValue2.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_maxPosOffsetValue2.SetDbData(dbFrequencyRx.FrequencyPositiveOffsetRx);
                m_maxNegOffsetValue2.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_maxNegOffsetValue2.SetDbData(dbFrequencyRx.FrequencyNegativeOffsetRx);
            }
        }
    }
}
