/*
 * Fills the frequency results report view from frequency receive data. OnRegisterViewItemPresenter
 * builds four item presenters: three offset presenters that format one decimal in ppm, and one
 * receive-frequency presenter. It links each to its label and registers them.
 * OnApplicationConnectModels subscribes to the frequency receive model for instant delivery, and
 * every received record updates all four items. The item presenters are cleared again in
 * OnApplicationDisconnectView.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Define the MVP Presenter for the Frequency Results Report Section.
    /// </summary>
    public class FrequencyResultsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Member Data
        /// <summary>
        /// The offset presenters take alarm thresholds as well as a value, and both are supplied
        /// from each received record.
        /// </summary>
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxNegOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxPosOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_offsetValue;
        private IDbDataDoubleTextViewItemPresenter m_rxFreqValue;
        #endregion

        #region Constructor
        /// <summary>
        /// The view and model provider are checked for null and kept. The base class receives the
        /// view and both factories.
        /// </summary>
        public FrequencyResultsReportPresenter(IFrequencyResultsReportView view, IFrequencyResultsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region Properties
        private IFrequencyResultsReportView View { get; set; }

        private IFrequencyResultsReportModelProvider ModelProvider { get; set; }
        #endregion

        #region DbModelApplicationViewPresenter overrides
        /// <summary>
        /// Each item presenter is linked to its label so that the label follows the value's state.
        /// The three offset items share an identical setup that differs only in the view cells
        /// used.
        /// </summary>
        protected sealed override void  OnRegisterViewItemPresenter()
        {
            m_maxNegOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.MaxNegOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_maxNegOffsetValue.LinkStateDependantViewItem(View.MaxNegOffsetLabel);

            m_maxPosOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.MaxPosOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_maxPosOffsetValue.LinkStateDependantViewItem(View.MaxPosOffsetLabel);

            m_offsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(View.OffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal), FrequencyOffsetUnit.Ppm);
            m_offsetValue.LinkStateDependantViewItem(View.OffsetLabel);

            // Unlike the offset items, the receive frequency uses a signed two-decimal mask and
            // passes an extra 1e-06 argument to its translator.
            m_rxFreqValue = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter (View.RxFreqValue, new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal, 1e-06));
            m_rxFreqValue.LinkStateDependantViewItem(View.RxFreqLabel);

            RegisterViewItemPresenter(m_rxFreqValue);
            RegisterViewItemPresenter(m_offsetValue);
            RegisterViewItemPresenter(m_maxNegOffsetValue);
            RegisterViewItemPresenter(m_maxPosOffsetValue);
        }

        protected override void OnApplicationConnectView()
        {

        }

        /// <summary>
        /// Releases the presenters created in OnRegisterViewItemPresenter.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_rxFreqValue = null;

            m_offsetValue = null;

            m_maxNegOffsetValue = null;

            m_maxPosOffsetValue = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Routes records for the model ID named by the provider to FrequencyRxReceivedHandler,
            // with instant delivery.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.FrequencyRxID).To(FrequencyRxReceivedHandler).At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
           
        }

        #endregion

        #region MVP model received handlers

        /// <summary>
        /// Records that are not IDbFrequencyRx are ignored. On each offset item the thresholds are
        /// set before the value, so the value is judged against the current record's limits. All
        /// three offsets share the same above and below thresholds.
        /// </summary>
        private void FrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbFrequencyRx frequencyRx = dataModel as IDbFrequencyRx;
            if (frequencyRx != null)
            {
                m_rxFreqValue.SetDbData(frequencyRx.FrequencyRx);

                m_offsetValue.SetThresholds(frequencyRx.FrequencyOffsetAboveThreshold, frequencyRx.FrequencyOffsetBelowThreshold);
                m_offsetValue.SetDbData(frequencyRx.FrequencyOffsetRx);

                m_maxPosOffsetValue.SetThresholds(frequencyRx.FrequencyOffsetAboveThreshold, frequencyRx.FrequencyOffsetBelowThreshold);
                m_maxPosOffsetValue.SetDbData(frequencyRx.FrequencyPositiveOffsetRx);

                m_maxNegOffsetValue.SetThresholds(frequencyRx.FrequencyOffsetAboveThreshold, frequencyRx.FrequencyOffsetBelowThreshold);
                m_maxNegOffsetValue.SetDbData(frequencyRx.FrequencyNegativeOffsetRx);
            }
        }
        #endregion
    }
}
