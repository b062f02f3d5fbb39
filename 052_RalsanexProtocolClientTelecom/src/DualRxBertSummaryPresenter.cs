/*
 * Drives a two-port receive test summary screen by turning database model updates into view item
 * values and turning user edits into calls on the model provider. OnRegisterViewItemPresenter
 * builds and registers one item presenter per view control, and OnApplicationConnectModels then
 * subscribes a handler for each model ID. Each handler casts the incoming object, ignores it when
 * the cast fails, and pushes its fields into those item presenters or straight into the view. The
 * two meter bars share one set of scale labels and one range, so each port's handler rescales
 * using its own new value together with the other bar's current value. Item presenters must exist
 * before any update arrives, since the handlers dereference them without null checks.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Port-specific data such as disruption times, alarms, frequency readings and meter values is
    /// kept in separate fields per port, while the single BER and SDT threshold editors each write
    /// to both ports' threshold controls.
    /// </summary>
    class DualRxBertSummaryPresenter : DbModelApplicationViewPresenter
    {
        #region Private/protected data member
        /// <summary>
        /// Assigned once in the constructor; handlers write meter values, scale labels, pass/fail
        /// indicators and visibility straight to it as well as through item presenters.
        /// </summary>
        private readonly IDualRxBertSummaryView m_view;
        /// <summary>
        /// Supplies both the model IDs subscribed in OnApplicationConnectModels and the operation
        /// and control objects that the edit callbacks write to.
        /// </summary>
        private readonly IDualRxBertSummaryModelProvider m_modelProvider;

        /// <summary>
        /// These item presenters are created in OnRegisterViewItemPresenter and most of them are
        /// set back to null in OnApplicationDisconnectView, so handlers rely on them only between
        /// those two calls.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_status;
        private IDbDataValueTextViewItemPresenter m_startTime;
        private IDbDataUintTextViewItemPresenter m_powerRecoveryCount;

        #region Global Settings
        private IDbDataAlarmAlarmOnOffAppendageViewItemPresenter m_loggerFull;
        /// <summary>
        /// Shows the injection mode list; a selection goes to OnBitErrorModeChanged, which forwards
        /// it to the bit error injection operation.
        /// </summary>
        private IDbDataValidListViewItemPresenter<GlobalInjectionMode> m_bitError;
        private IDbDataButtonViewItemPresenter m_bitErrorInjectionViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_bitErrorLedInjectionViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_amount;
        private IDbDataDoubleTextViewItemPresenter m_rate;
        /// <summary>
        /// Besides displaying the threshold, its ThresholdUnit decides whether both meters plot
        /// error rate or error count in the pattern statistic handlers.
        /// </summary>
        private IDbDataThresholdViewItemPresenter m_berThreshold;
        #endregion

        #region Port specific
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeTotalValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeAverageValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLastValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeShortestValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLongestValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionCount;
        
        /// <summary>
        /// Edits from this editor are always read from the millisecond entry of the threshold
        /// container before being sent to both ports.
        /// </summary>
        private IDbDataThresholdViewItemPresenter m_sdtThreshold;

        /// <summary>
        /// Port 1 alarm presenters; the port 2 pair below is configured the same way and fed from
        /// the second pattern statistic model.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossAlarm;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorAlarm;

        #region Port 2
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossAlarm2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorAlarm2;

        #region Frequency
        /// <summary>
        /// Offset presenters are given above and below limits from the same frequency record before
        /// each value is set.
        /// </summary>
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxNegOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxPosOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_offsetValue;
        private IDbDataDoubleTextViewItemPresenter m_rxFreqValue;

        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxNegOffsetValue2;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxPosOffsetValue2;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_offsetValue2;
        private IDbDataDoubleTextViewItemPresenter m_rxFreqValue2;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeTotalValue2;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeAverageValue2;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLastValue2;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeShortestValue2;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLongestValue2;
        private IDbDataUlongTextViewItemPresenter m_disruptionCount2;
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Only DirectionConfiguration is read, in OnApplicationConnectModels, to decide whether
        /// the injection models are subscribed.
        /// </summary>
        private IBertSummaryLayoutParam LayoutParam { get; set; }

        /// <summary>
        /// Last injection mode seen from the bit error injection model. It starts as Manual to
        /// match the mode OnApplicationConnectView puts on the view, so a first Manual update does
        /// not push the mode again.
        /// </summary>
        private GlobalInjectionMode m_globalInjectionMode = GlobalInjectionMode.Manual;

        #endregion

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="DualRxBertSummaryPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="layoutParam"></param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The UI Disable helper.</param>
        public DualRxBertSummaryPresenter(
            IDualRxBertSummaryView view,
            IDualRxBertSummaryModelProvider modelProvider,
            IBertSummaryLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // check parameters
            Guard.ThrowIfParamNull(view, "view");
            // The factory and distribution manager are only handed to the base class; the three
            // references this class keeps are checked for null here and then stored.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        #endregion Constructors

        #region Protected overridden member (4)

        #region OnRegisterViewItemPresenter

        /// <summary>
        /// Called when [register view item presenter].
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // One translator instance is shared by every count field and one by every disruption
            // time field, so changing either one alters all the fields that use it.
            ValueTranslatorDecimal countTranslator = new ValueTranslatorDecimal();
            ValueTranslatorDecimal secondsTranslator = new ValueTranslatorDecimal(0.001M, 3);

            // The status text is produced by translating the TestStatus enum value through its
            // valid-list reference.
            m_status = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_view.Status,
                new ValueTranslatorEnum<TestStatus>(new ValidListReferenceTestStatus()));

            // time values
            m_startTime = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<long>(m_view.StartTime,
                new ValueTranslatorLongDateTimeWithoutMask(DateTimeFormat.YearMonthDayHourMinuteSecond));
            // Power recovery count is shown as a plain count;
            // PowerUpAndRestoreStatisticsReceivedHandler flags a zero count as unavailable before
            // it reaches this presenter.
            m_powerRecoveryCount = ViewItemPresenterFactory.
                CreateDbDataUintTextViewItemPresenter(m_view.PowerRecoveryCount, countTranslator);
            // Logger full indicator carries no translator; it is fed from the global alarm
            // statistic's LogFull field.
            m_loggerFull = ViewItemPresenterFactory.CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(m_view.LoggerFull);

            // BER threshold editor starts in the Rate unit and sends selections to
            // OnBerThresholdSelectionChanged; integer and float input managers are supplied so
            // either kind of value can be typed depending on the unit.
            m_berThreshold = ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(m_view.BerThreshold,
                ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                ThresholdUnit.Rate, OnBerThresholdSelectionChanged,
                Properties.LanguageResources.BERThreshold,
                InputManagerCreatorHelper.CreateIntTextInputManager, InputManagerCreatorHelper.CreateFloatTextInputManager);

            // Port 1 disruption times use the shared disruption time translator, while the
            // disruption count uses the count translator.
            m_disruptionTimeTotalValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeTotalValue, secondsTranslator);
            m_disruptionTimeAverageValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeAverageValue, secondsTranslator);
            m_disruptionTimeLastValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeLastValue, secondsTranslator);
            m_disruptionTimeShortestValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeShortestValue, secondsTranslator);
            m_disruptionTimeLongestValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeLongestValue, secondsTranslator);
            m_disruptionCount = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionCount, countTranslator);

            // Port 2 disruption fields mirror port 1 and are filled by
            // SdtStatisticRx2ReceivedHandler.
            m_disruptionTimeTotalValue2 = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeTotalValue2, secondsTranslator);
            m_disruptionTimeAverageValue2 = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeAverageValue2, secondsTranslator);
            m_disruptionTimeLastValue2 = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeLastValue2, secondsTranslator);
            m_disruptionTimeShortestValue2 = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeShortestValue2, secondsTranslator);
            m_disruptionTimeLongestValue2 = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionTimeLongestValue2, secondsTranslator);
            m_disruptionCount2 = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.DisruptionCount2, countTranslator);

            // SDT threshold editor is fixed to the Millisecond unit, matching both
            // OnSdtThresholdSelectionChanged and the unit forced in
            // SdtThresholdInjectionReceivedHandler.
            m_sdtThreshold = ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(m_view.SdtThreshold,
                ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                ThresholdUnit.Millisecond, OnSdtThresholdSelectionChanged,
                Properties.LanguageResources.SdtThresholdMs,
                InputManagerCreatorHelper.CreateIntTextInputManager, InputManagerCreatorHelper.CreateFloatTextInputManager);

            // Pattern loss alarms only track seconds, while bit error alarms also track count and
            // a rate shown through the exponential injection rate mask.
            m_patternLossAlarm = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(m_view.PatternDualRxAlarmsErrorsView.PatternLossP1);
            m_patternLossAlarm.EnableSecondsManagement(countTranslator);
            m_bitErrorAlarm = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(m_view.PatternDualRxAlarmsErrorsView.BitErrorP1);
            m_bitErrorAlarm.EnableRateManagement(new ValueTranslatorExponential(MaskStrings.InjectionRateMask));
            m_bitErrorAlarm.EnableCountManagement(countTranslator);
            m_bitErrorAlarm.EnableSecondsManagement(countTranslator);

            // Port 2 alarms are built from the P2 entries of the same alarms and errors view and
            // enabled with the same options as port 1.
            m_patternLossAlarm2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(m_view.PatternDualRxAlarmsErrorsView.PatternLossP2);
            m_patternLossAlarm2.EnableSecondsManagement(countTranslator);
            m_bitErrorAlarm2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(m_view.PatternDualRxAlarmsErrorsView.BitErrorP2);
            m_bitErrorAlarm2.EnableRateManagement(new ValueTranslatorExponential(MaskStrings.InjectionRateMask));
            m_bitErrorAlarm2.EnableCountManagement(countTranslator);
            m_bitErrorAlarm2.EnableSecondsManagement(countTranslator);

            // Each of the three offset fields per port gets its own one-decimal translator and the
            // Bps unit, and the frequency handler sets their limits on every update.
            m_maxNegOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                m_view.MaxNegOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                FrequencyOffsetUnit.Bps);
            m_maxPosOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                m_view.MaxPosOffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                FrequencyOffsetUnit.Bps);
            m_offsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                m_view.OffsetValue, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                FrequencyOffsetUnit.Bps);
            // Received frequency uses a six significant digit format with its own scale argument,
            // separate from the offset fields.
            m_rxFreqValue = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.RxFreqValue,
                new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 0.000001));

            m_maxNegOffsetValue2 = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                m_view.MaxNegOffsetValue2, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                FrequencyOffsetUnit.Bps);
            m_maxPosOffsetValue2 = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                m_view.MaxPosOffsetValue2, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                FrequencyOffsetUnit.Bps);
            m_offsetValue2 = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                m_view.OffsetValue2, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                FrequencyOffsetUnit.Bps);
            m_rxFreqValue2 = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.RxFreqValue2,
                new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 0.000001));

            // Injection controls: the mode list, single inject button, continuous toggle, amount
            // and rate each route user input to a callback that writes to an injection operation.
            m_bitError = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.BitError,
                new ValidListReferenceGlobalInjectionMode().ReferenceList, OnBitErrorModeChanged);
            m_bitErrorInjectionViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.InjectButton, OnInjectButtonPressed);
            m_bitErrorLedInjectionViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.ContinuousInjectionButton, OnContinuousInjectionPressed);
            // Amount is entered as an integer and stored as a byte; rate is entered as a float and
            // shown with the exponential injection rate mask.
            m_amount = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(m_view.Amount, OnAmountChanged, countTranslator, LanguageResources.Amount, InputManagerCreatorHelper.CreateIntTextInputManager);
            m_rate = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.Rate, OnRateChanged, new ValueTranslatorExponential(MaskStrings.InjectionRateMask), LanguageResources.Rate, InputManagerCreatorHelper.CreateFloatTextInputManager);

            // Every item presenter created above is registered here; the order only groups related
            // items.
            RegisterViewItemPresenter(m_status);
            RegisterViewItemPresenter(m_startTime);
            RegisterViewItemPresenter(m_powerRecoveryCount);
            RegisterViewItemPresenter(m_loggerFull);
            RegisterViewItemPresenter(m_bitError);
            RegisterViewItemPresenter(m_amount);
            RegisterViewItemPresenter(m_rate);
            RegisterViewItemPresenter(m_bitErrorInjectionViewItemPresenter);
            RegisterViewItemPresenter(m_bitErrorLedInjectionViewItemPresenter);

            RegisterViewItemPresenter(m_berThreshold);

            RegisterViewItemPresenter(m_disruptionCount);
            RegisterViewItemPresenter(m_disruptionTimeTotalValue);
            RegisterViewItemPresenter(m_disruptionTimeAverageValue);
            RegisterViewItemPresenter(m_disruptionTimeLastValue);
            RegisterViewItemPresenter(m_disruptionTimeShortestValue);
            RegisterViewItemPresenter(m_disruptionTimeLongestValue);

            RegisterViewItemPresenter(m_disruptionCount2);
            RegisterViewItemPresenter(m_disruptionTimeTotalValue2);
            RegisterViewItemPresenter(m_disruptionTimeAverageValue2);
            RegisterViewItemPresenter(m_disruptionTimeLastValue2);
            RegisterViewItemPresenter(m_disruptionTimeShortestValue2);
            RegisterViewItemPresenter(m_disruptionTimeLongestValue2);

            RegisterViewItemPresenter(m_sdtThreshold);

            RegisterViewItemPresenter(m_patternLossAlarm);
            RegisterViewItemPresenter(m_bitErrorAlarm);
            RegisterViewItemPresenter(m_patternLossAlarm2);
            RegisterViewItemPresenter(m_bitErrorAlarm2);
            RegisterViewItemPresenter(m_maxNegOffsetValue);
            RegisterViewItemPresenter(m_maxPosOffsetValue);
            RegisterViewItemPresenter(m_rxFreqValue);
            RegisterViewItemPresenter(m_offsetValue);
            RegisterViewItemPresenter(m_maxNegOffsetValue2);
            RegisterViewItemPresenter(m_maxPosOffsetValue2);
            RegisterViewItemPresenter(m_rxFreqValue2);
            RegisterViewItemPresenter(m_offsetValue2);
        }

        #endregion OnRegisterViewItemPresenter

        #region OnConnectModels

        /// <summary>
        /// Called when [application connect models].
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // Every subscription uses instant delivery, so each handler runs as soon as its model
            // changes.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestActivationID).To(TestReceivedHandler).At(DeliveryRate.Instant));

            // Port 1 and port 2 statistics come from separate model IDs, each with its own handler
            // that writes only that port's fields.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtStatisticRxID).To(SdtStatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtStatisticRx2ID).To(SdtStatisticRx2ReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternStatisticRxID).To(PatternStatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternStatisticRx2ID).To(PatternStatisticRx2ReceivedHandler).At(DeliveryRate.Instant));

            // Only one SDT threshold model and, below, one pattern threshold model are subscribed;
            // their values drive the shared editors even though edits are written to both ports.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtThresholdInjectionID).To(SdtThresholdInjectionReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyRxID).To(FrequencyRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyRx2ID).To(FrequencyRx2ReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtThresholdStatisticID).To(SdtThresholdStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternSdtThresholdStatistic2ID).To(SdtThresholdStatistic2ReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternThresholdStatisticID).To(PatternThresholdStatisticReceivedHandler).At(DeliveryRate.Instant));    
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternThresholdStatistic2ID).To(PatternThresholdStatistic2ReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ExpertModeStatisticID).To(ExpertModeStatisticReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.GlobalAlarmErrorStatisticID).To(GlobalAlarmErrorStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestChronometerID).To(TestChronometerReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PowerUpAndRestoreStatisticsID).To(PowerUpAndRestoreStatisticsReceivedHandler).At(DeliveryRate.Instant));

            // Injection models are not subscribed for a receive-only layout, so the amount, rate,
            // mode and injection controls then receive no model data.
            if (LayoutParam.DirectionConfiguration != DirectionConfiguration.RxOnly)
            {
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternInjectionID).To(PatternInjectionReceivedHandler).At(DeliveryRate.Instant));
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.BitErrorInjectionID).To(BitErrorInjectionReceivedHandler).At(DeliveryRate.Instant));
            }

            // Subscribed last, after the statistic models, because its handler rescales both
            // meters from the bars' current values.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PatternThresholdInjectionID).To(PatternThresholdInjectionReceivedHandler).At(DeliveryRate.Instant));
        }

        #endregion OnConnectModels

        #region OnConnectView

        /// <summary>
        /// Called when [application connect view].
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            // Puts the view in Manual injection mode, matching the initial m_globalInjectionMode
            // so the first mode change seen from the model is detected.
            m_view.InjectionMode = GlobalInjectionMode.Manual;
        }

        #endregion OnConnectView

        #region OnDisconnectView

        /// <summary>
        /// Called when [application disconnect view].
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            // release all references to the UI that is about to be disposed.
            m_status = null;

            // Drops item presenter references before the view is disposed; after this any handler
            // that reaches a nulled field would dereference null.
            m_startTime = null;
            m_powerRecoveryCount = null;
            m_loggerFull = null;
            m_bitError = null;
            m_amount = null;
            m_berThreshold = null;

            m_disruptionTimeTotalValue = null;
            m_disruptionTimeAverageValue = null;
            m_disruptionTimeLastValue = null;
            m_disruptionTimeShortestValue = null;
            m_disruptionTimeLongestValue = null;
            m_disruptionCount = null;

            m_disruptionTimeTotalValue2 = null;
            m_disruptionTimeAverageValue2 = null;
            m_disruptionTimeLastValue2 = null;
            m_disruptionTimeShortestValue2 = null;
            m_disruptionTimeLongestValue2 = null;
            m_disruptionCount2 = null;

            m_sdtThreshold = null;
            m_maxNegOffsetValue = null;
            m_maxPosOffsetValue = null;
            m_offsetValue = null;
            m_rxFreqValue = null;

            m_maxNegOffsetValue2 = null;
            m_maxPosOffsetValue2 = null;
            m_offsetValue2 = null;
            m_rxFreqValue2 = null;

            m_patternLossAlarm = null;
            m_bitErrorAlarm = null;

            m_patternLossAlarm2 = null;
            m_bitErrorAlarm2 = null;
        }

        /// <summary>
        /// Picks one decade-wide range that covers the largest of the threshold and both ports'
        /// current values and applies it to both bars. Example: inputs 0, 3.7E-9 and 1.2E-10 give
        /// 3.7E-9, which scales to 3.7 with power 1E-9, rounds to 3.7 and returns to 3.7E-9; the
        /// loop below then selects max 1E-8 with labels 2.5E-09, 5.0E-09, 7.5E-09 and &gt;1.0E-08.
        /// </summary>
        private void SetRateScaleLabels(double threshold, double currentValue1, double currentValue2)
        {
            // Takes the largest of the three inputs, so the range always covers the threshold and
            // both meters.
            double number = threshold > currentValue1 ? threshold : currentValue1;
            number = currentValue2 > number ? currentValue2 : number;

            // Power records how far the number was shifted so it can be restored after rounding;
            // zero skips the loop and stays zero.
            double power = 1;

            // deal with numbers such as 1.3E-15 adjust them accordingly
            while (number < 1 && number != 0)
            {
                number *= 10;
                power /= 10;
            }

            // round to first decimal digit
            number = System.Math.Round(number, 1);
            // Rounding happens on the shifted number, so only the first decimal of the mantissa
            // survives; Math.Round's default midpoint mode rounds to even, and a mantissa such as
            // 9.96 becomes 10.0 and moves up a decade.
            number *= power;

            // adjust scaling factor

            if (number >= 1d)
            {
                // Any value of 1 or more gets the fixed 0 to 1 scale, so larger rates are shown at
                // the top with the >1.00E-00 label.
                SetScaleLabels("0", "2.50E-01", "5.00E-01", "7.50E-01", ">1.00E-00", 0d, 1d, threshold);
            }
            else
            {
                // Index is the negative exponent of the quarter label for the current maxValue:
                // 1E-13 pairs with 14, 1E-8 with 9 and 1 with 1, decreasing by one per decade. A
                // value of zero stops at the first step, giving max 1E-13 and labels 2.5E-14 up to
                // >1.0E-13.
                int index = 14;
                for (double maxValue = 1e-13d; maxValue <= 1; maxValue = maxValue * 10)
                {
                    if (number < maxValue)
                    {
                        // The branches only differ in zero-padding: above 10 both exponents have
                        // two digits, at 10 only the top label needs a leading zero (>1.0E-09),
                        // and below 10 all labels are padded, such as 2.5E-09.
                        if (index > 10)
                            SetScaleLabels("0", "2.5E-" + index,
                                "5.0E-" + index, "7.5E-" + index, ">1.0E-" + (index - 1), 0d, maxValue, threshold);
                        else if (index == 10)
                            SetScaleLabels("0", "2.5E-" + index,
                                "5.0E-" + index, "7.5E-" + index, ">1.0E-0" + (index - 1), 0d, maxValue, threshold);
                        else
                            SetScaleLabels("0", "2.5E-0" + index,
                                "5.0E-0" + index, "7.5E-0" + index, ">1.0E-0" + (index - 1), 0d, maxValue, threshold);

                        return;
                    }

                    index--;
                }
            }
        }
        
        /// <summary>
        /// Count counterpart of SetRateScaleLabels: finds a power-of-ten maximum above the largest
        /// of the threshold and both current values and applies it to both bars. Example: 3470
        /// becomes 3.47 with power 1000, rounds to 3 and gives 3000, which is below 10000, so the
        /// labels become 2500, 5000, 7500 and &gt;10000.
        /// </summary>
        private void SetCountScaleLabels(double threshold, double currentValue, double currentValue2)
        {
            double number = threshold > currentValue ? threshold : currentValue;
            number = currentValue2 > number ? currentValue2 : number;

            // Dividing down to a single digit before rounding keeps only the leading digit; values
            // below 10 skip the loop and are rounded directly.
            int power = 1;
            while (number >= 10.0d)
            {
                number /= 10;
                power *= 10;
            }

            // Math.Round with no mode rounds halves to even, so 2500 becomes 2.5, rounds to 2 and
            // gives 2000, while 3500 gives 4000.
            number = System.Math.Round(number) * power;

            // Values under 10 after rounding, including zero, use a fixed 0 to 10 scale whose
            // quarter labels are shown as --; 9.6 rounds to 10 and moves to the next scale.
            if (number < 10)
            {
                SetScaleLabels("0", "--", "5", "--", ">10", 0d, 10d, threshold);
                return;
            }

            // One million or more is capped at a one million maximum, so larger counts sit at the
            // top under the >1000000 label.
            if (number >= 1000000)
            {
                SetScaleLabels("0", "250000", "500000", "750000", ">1000000", 0d, 1000000, threshold);
                return;
            }
            else
            {
                // Tries 10, 100 and so on up to one million and takes the first maximum strictly
                // above the rounded number; 100 gives labels 25, 50, 75 and >100.
                for (double maxValue = 10.0d; maxValue <= 1000000; maxValue = maxValue * 10.0d)
                {
                    if (number < maxValue)
                    {
                        SetScaleLabels("0", (maxValue / 4.0d).ToString(), (maxValue / 2.0d).ToString(), (maxValue * 0.75).ToString(), ">" + maxValue, 0d, maxValue, threshold);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// The single set of five labels serves both bars, and both get the same minimum, maximum
        /// and threshold, which is why both scale helpers are always given both ports' values.
        /// ThresholdValue written here is read back later by the pattern statistic handlers.
        /// </summary>
        private void SetScaleLabels(string label1, string label2, string label3, string label4, string label5, double min, double max, double threshold)
        {
            m_view.ScaleStep1.Text = label1;
            m_view.ScaleStep2.Text = label2;
            m_view.ScaleStep3.Text = label3;
            m_view.ScaleStep4.Text = label4;
            m_view.ScaleStep5.Text = label5;
            m_view.MeterBar.MinimumValue = min;
            m_view.MeterBar.MaximumValue = max;
            m_view.MeterBar.ThresholdValue = threshold;

            m_view.MeterBar2.MinimumValue = min;
            m_view.MeterBar2.MaximumValue = max;
            m_view.MeterBar2.ThresholdValue = threshold;
        }

        #endregion OnDisconnectView

        #endregion Protected overridden member

        #region Private helper method

        #region Send OP

        /// <summary>
        /// The mode reaches the view again only when the bit error injection model reports it back
        /// through BitErrorInjectionReceivedHandler.
        /// </summary>
        private void OnBitErrorModeChanged(GlobalInjectionMode mode)
        {
            m_modelProvider.BitErrorInjectionOperation.InjectionMode = mode;
        }

        /// <summary>
        /// Single injection request; the continuous toggle below uses the same start call and adds
        /// a stop.
        /// </summary>
        private void OnInjectButtonPressed()
        {
            m_modelProvider.BitErrorInjectionOperation.StartInjection();
        }

        /// <summary>
        /// True starts injection and false stops it, so the toggle's state alone selects the
        /// operation call.
        /// </summary>
        private void OnContinuousInjectionPressed(bool value)
        {
            if (value)
                m_modelProvider.BitErrorInjectionOperation.StartInjection();
            else
                m_modelProvider.BitErrorInjectionOperation.StopInjection();
        }

        /// <summary>
        /// Amount and rate both go to the pattern injection operation, while mode and start and
        /// stop go to the bit error injection operation.
        /// </summary>
        private void OnAmountChanged(byte value)
        {
            m_modelProvider.PatternInjectionOperation.AmountOfManualErrors = value;
        }

        private void OnRateChanged(double value)
        {
            m_modelProvider.PatternInjectionOperation.AutomatedErrorRate = value;
        }

        /// <summary>
        /// The value is read from the container entry for the editor's current unit and written to
        /// both ports' threshold controls as the value of their active unit, so both ports always
        /// receive the same BER threshold.
        /// </summary>
        private void OnBerThresholdSelectionChanged(IThresholdContainer args)
        {
            m_modelProvider.PatternThresholdInjection.SetThresholdValueOnActiveUnit(PatternThreshold.Bit,
                args.Units[m_berThreshold.ThresholdUnit].Value);
            m_modelProvider.PatternThresholdInjection2.SetThresholdValueOnActiveUnit(PatternThreshold.Bit,
                args.Units[m_berThreshold.ThresholdUnit].Value);
        }

        /// <summary>
        /// Always reads the millisecond entry and writes it to both ports, which relies on the
        /// editor and the SDT model staying in milliseconds.
        /// </summary>
        private void OnSdtThresholdSelectionChanged(IThresholdContainer args)
        {
            m_modelProvider.PatternSdtThresholdInjection.SetThresholdValueOnActiveUnit(SdtThreshold.Sdt,
                args.Units[ThresholdUnit.Millisecond].Value);
            m_modelProvider.PatternSdtThresholdInjection2.SetThresholdValueOnActiveUnit(SdtThreshold.Sdt,
                args.Units[ThresholdUnit.Millisecond].Value);
        }

        #endregion Send OP

        #region Query Data

        /// <summary>
        /// Like every handler below, a model of the wrong type is ignored silently because the
        /// as-cast yields null.
        /// </summary>
        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            ITestActivation testActivation = dataModel as ITestActivation;

            if (testActivation != null)
            {
                m_status.SetDbData(testActivation.TestStatus);
            }
        }
        
        /// <summary>
        /// Displays amount and rate, then hides one of the two fields based on the injection mode
        /// last recorded by BitErrorInjectionReceivedHandler; if this update arrives first it uses
        /// the initial Manual mode.
        /// </summary>
        private void PatternInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternInjection injection = dataModel as IDbPatternInjection;
            if (injection != null)
            {
                m_amount.SetDbData(injection.AmountOfManualErrors);
                m_rate.SetDbData(injection.AutomatedErrorRate);

                // Manual hides the rate field; any other mode hides the amount field. This handler
                // only hides fields and never makes one visible.
                if (m_globalInjectionMode == GlobalInjectionMode.Manual)
                {
                    m_view.Rate.Visible = false;
                }
                else
                {
                    m_view.Amount.Visible = false;
                }
            }
        }

        /// <summary>
        /// The injection status LED is updated only in Rate or Continuous mode; in other modes it
        /// keeps its last value.
        /// </summary>
        private void BitErrorInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBitErrorInjection injection = dataModel as IDbBitErrorInjection;
            if (injection != null)
            {
                m_bitError.SetDbData(injection.Mode);
                if (injection.Mode.Value == GlobalInjectionMode.Rate || injection.Mode.Value == GlobalInjectionMode.Continuous)
                    m_bitErrorLedInjectionViewItemPresenter.SetDbData(injection.InjectionStatus);

                // Mode is stored and pushed to the view only when it differs from the last one, so
                // repeated updates with the same mode leave the view alone.
                if (m_globalInjectionMode != injection.Mode.Value)
                {
                    m_globalInjectionMode = injection.Mode.Value;
                    m_view.InjectionMode = injection.Mode.Value;
                }
            }
        }

        /// <summary>
        /// Copies port 1's six disruption statistics into their presenters; the port 2 handler
        /// below is identical except for its target fields.
        /// </summary>
        private void SdtStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtStatisticRx sdtStatistic = dataModel as IDbSdtStatisticRx;
            if (sdtStatistic != null)
            {
                m_disruptionTimeTotalValue.SetDbData(sdtStatistic.TotalDisruptionTime);

                m_disruptionTimeAverageValue.SetDbData(sdtStatistic.AverageDisruptionTime);

                m_disruptionTimeLastValue.SetDbData(sdtStatistic.LastDisruptionTime);

                m_disruptionTimeShortestValue.SetDbData(sdtStatistic.ShortestDisruptionTime);

                m_disruptionTimeLongestValue.SetDbData(sdtStatistic.LongestDisruptionTime);

                m_disruptionCount.SetDbData(sdtStatistic.TotalDisruptionCount);
            }
        }

        private void SdtStatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtStatisticRx sdtStatistic = dataModel as IDbSdtStatisticRx;
            if (sdtStatistic != null)
            {
                m_disruptionTimeTotalValue2.SetDbData(sdtStatistic.TotalDisruptionTime);

                m_disruptionTimeAverageValue2.SetDbData(sdtStatistic.AverageDisruptionTime);

                m_disruptionTimeLastValue2.SetDbData(sdtStatistic.LastDisruptionTime);

                m_disruptionTimeShortestValue2.SetDbData(sdtStatistic.ShortestDisruptionTime);

                m_disruptionTimeLongestValue2.SetDbData(sdtStatistic.LongestDisruptionTime);

                m_disruptionCount2.SetDbData(sdtStatistic.TotalDisruptionCount);
            }
        }
        
        /// <summary>
        /// Updates port 1's loss alarm and bit error presenters, then drives meter bar 1 when the
        /// bit error entry is read-only; any other state drops the bar to zero without rescaling.
        /// </summary>
        private void PatternStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternStatisticRx statistic = dataModel as IDbPatternStatisticRx;
            if (statistic != null)
            {
                // alarms
                m_patternLossAlarm.SetDbData(statistic.Alarms[PatternAlarmType.Lss]);
                
                // errors
                m_bitErrorAlarm.SetDbData(statistic.Errors[PatternErrorType.BitError]);

                // Rate is plotted when the BER editor is in Rate unit or the bar's threshold is
                // disabled; otherwise count is plotted. The same test picks which scale helper
                // runs, so value and scale always share a unit.
                if (statistic.Errors[PatternErrorType.BitError].State == DataState.Readonly)
                {
                    IErrorContainer error = statistic.Errors[PatternErrorType.BitError].Value;
                    // choose Rate or Count Value
                    double value = m_berThreshold.ThresholdUnit == ThresholdUnit.Rate ||
                        !m_view.MeterBar.ThresholdEnabled ? error.Rate : error.Count;
                    // get Threshold value
                    double threshold = m_view.MeterBar.ThresholdValue;

                    // Bar 2's current value is passed so the shared scale also fits port 2.
                    if (m_berThreshold.ThresholdUnit == ThresholdUnit.Rate || !m_view.MeterBar.ThresholdEnabled)
                    {
                        // change scale
                        SetRateScaleLabels(threshold, value, m_view.MeterBar2.CurrentValue);
                    }
                    else
                    {
                        // change scale
                        SetCountScaleLabels(threshold, value, m_view.MeterBar2.CurrentValue);
                    }

                    // Set after rescaling, so the new value is drawn against the range computed
                    // for it.
                    m_view.MeterBar.CurrentValue = value;
                }
                else
                {
                    m_view.MeterBar.CurrentValue = 0;
                }
            }
        }

        /// <summary>
        /// Port 2 version of the handler above; it reads bar 2's threshold state and passes bar 1's
        /// current value as the first meter argument.
        /// </summary>
        private void PatternStatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternStatisticRx statistic = dataModel as IDbPatternStatisticRx;
            if (statistic != null)
            {
                // alarms
                m_patternLossAlarm2.SetDbData(statistic.Alarms[PatternAlarmType.Lss]);

                // errors
                m_bitErrorAlarm2.SetDbData(statistic.Errors[PatternErrorType.BitError]);

                if (statistic.Errors[PatternErrorType.BitError].State == DataState.Readonly)
                {
                    IErrorContainer error = statistic.Errors[PatternErrorType.BitError].Value;
                    // choose Rate or Count Value
                    double value = m_berThreshold.ThresholdUnit == ThresholdUnit.Rate ||
                        !m_view.MeterBar2.ThresholdEnabled ? error.Rate : error.Count;
                    // get Threshold value
                    double threshold = m_view.MeterBar2.ThresholdValue;

                    if (m_berThreshold.ThresholdUnit == ThresholdUnit.Rate || !m_view.MeterBar2.ThresholdEnabled)
                    {
                        // change scale
                        SetRateScaleLabels(threshold, m_view.MeterBar.CurrentValue, value);
                    }
                    else
                    {
                        // change scale
                        SetCountScaleLabels(threshold, m_view.MeterBar.CurrentValue, value);
                    }

                    m_view.MeterBar2.CurrentValue = value;
                }
                else
                {
                    m_view.MeterBar2.CurrentValue = 0;
                }
            }
        }

        /// <summary>
        /// If the SDT threshold is not in milliseconds, the handler asks port 1's SDT control to
        /// switch to milliseconds and still displays the record as received; only port 1's control
        /// is switched here.
        /// </summary>
        private void SdtThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtThresholdInjection thresholdInjection = dataModel as IDbSdtThresholdInjection;
            if (thresholdInjection != null)
            {
                if (thresholdInjection.Thresholds[SdtThreshold.Sdt].Value.ActiveUnit != ThresholdUnit.Millisecond)
                {
                    IDbSdtThresholdInjectionCtrl ctrl = m_modelProvider.PatternSdtThresholdInjection;
                    ctrl.SetActiveThresholdUnit(SdtThreshold.Sdt, ThresholdUnit.Millisecond);
                }

                // Display happens on every update, whether or not a unit switch was just
                // requested.
                m_sdtThreshold.SetDbData(thresholdInjection.Thresholds[SdtThreshold.Sdt]);
            }
        }

        /// <summary>
        /// Sets the BER editor from the model, enables or disables the threshold marker on both
        /// bars, then rescales both bars and sets the meter title for the active unit.
        /// </summary>
        private void PatternThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternThresholdInjection thresholdInjection = dataModel as IDbPatternThresholdInjection;
            if (thresholdInjection != null)
            {
                // Unit and value are read before SetDbData so the rescale below uses the model's
                // own active unit, not the editor's.
                ThresholdUnit unit = thresholdInjection.Thresholds[PatternThreshold.Bit].Value.ActiveUnit;
                double prevValue = thresholdInjection.Thresholds[PatternThreshold.Bit].Value.Units[unit].Value;

                m_berThreshold.SetDbData(thresholdInjection.Thresholds[PatternThreshold.Bit]);

                // Any object state other than Readonly or Editable turns the threshold off:
                // markers are disabled, side meters shrink to 0, and scaling falls back to rate
                // with a zero threshold.
                if (thresholdInjection.State != ObjectState.Readonly && thresholdInjection.State != ObjectState.Editable)
                {
                    unit = ThresholdUnit.Rate;
                    prevValue = 0;
                    m_view.MeterBar.ThresholdEnabled = false;
                    m_view.MeterBar.SideMeterSize = 0;

                    m_view.MeterBar2.ThresholdEnabled = false;
                    m_view.MeterBar2.SideMeterSize = 0;
                }
                else
                {
                    // A usable threshold shows the marker with side meter size 3 on both bars.
                    m_view.MeterBar.ThresholdEnabled = true;
                    m_view.MeterBar.SideMeterSize = 3;

                    m_view.MeterBar2.ThresholdEnabled = true;
                    m_view.MeterBar2.SideMeterSize = 3;
                }

                // Rate scaling uses the rate title and count scaling the count title, with the
                // model's threshold value and both bars' current values as inputs.
                if (unit == ThresholdUnit.Rate)
                {
                    SetRateScaleLabels(prevValue, m_view.MeterBar.CurrentValue, m_view.MeterBar2.CurrentValue);

                    m_view.BitErrorRate.Text = Telecom.Properties.LanguageResources.BitErrorRate;
                }
                else
                {
                    SetCountScaleLabels(prevValue, m_view.MeterBar.CurrentValue, m_view.MeterBar2.CurrentValue);

                    m_view.BitErrorRate.Text = Telecom.Properties.LanguageResources.BitErrorCount;
                }

                m_view.BitErrorRate.Text = unit == ThresholdUnit.Rate ?
                        Properties.LanguageResources.BitErrorRate :
                        Properties.LanguageResources.BitErrorCount;
            }
        }

        /// <summary>
        /// Sets received frequency, then for each offset field sets the above and below limits
        /// before its value, all taken from the same record; the port 2 handler below mirrors this.
        /// </summary>
        private void FrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbFrequencyRx frequency = dataModel as IDbFrequencyRx;
            if (frequency != null)
            {
                m_rxFreqValue.SetDbData(frequency.FrequencyRx);
                m_offsetValue.SetThresholds(frequency.FrequencyOffsetAboveThreshold, frequency.FrequencyOffsetBelowThreshold);
                m_offsetValue.SetDbData(frequency.FrequencyOffsetRx);

                m_maxPosOffsetValue.SetThresholds(frequency.FrequencyOffsetAboveThreshold, frequency.FrequencyOffsetBelowThreshold);
                m_maxPosOffsetValue.SetDbData(frequency.FrequencyPositiveOffsetRx);

                m_maxNegOffsetValue.SetThresholds(frequency.FrequencyOffsetAboveThreshold, frequency.FrequencyOffsetBelowThreshold);
                m_maxNegOffsetValue.SetDbData(frequency.FrequencyNegativeOffsetRx);
            }
        }

        private void FrequencyRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbFrequencyRx frequency = dataModel as IDbFrequencyRx;
            if (frequency != null)
            {
                m_rxFreqValue2.SetDbData(frequency.FrequencyRx);
                m_offsetValue2.SetThresholds(frequency.FrequencyOffsetAboveThreshold, frequency.FrequencyOffsetBelowThreshold);
                m_offsetValue2.SetDbData(frequency.FrequencyOffsetRx);

                m_maxPosOffsetValue2.SetThresholds(frequency.FrequencyOffsetAboveThreshold, frequency.FrequencyOffsetBelowThreshold);
                m_maxPosOffsetValue2.SetDbData(frequency.FrequencyPositiveOffsetRx);

                m_maxNegOffsetValue2.SetThresholds(frequency.FrequencyOffsetAboveThreshold, frequency.FrequencyOffsetBelowThreshold);
                m_maxNegOffsetValue2.SetDbData(frequency.FrequencyNegativeOffsetRx);
            }
        }

        /// <summary>
        /// Maps the SDT crossing summary to port 1's pass/fail indicator: None shows Unknown,
        /// NotCrossed NoAlarm and Crossed Alarm; any other value goes to Guard.Throw.
        /// </summary>
        private void SdtThresholdStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtThresholdStatistic statistic = dataModel as IDbSdtThresholdStatistic;
            if (statistic != null)
            {
                switch (statistic.CrossingIndicationSummary.Value)
                {
                    case ThresholdCrossingIndication.None:
                        m_view.PassFailSdt.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                        break;
                    case ThresholdCrossingIndication.NotCrossed:
                        m_view.PassFailSdt.SetAlarmStatus(AlarmViewItemStatus.NoAlarm);
                        break;
                    case ThresholdCrossingIndication.Crossed:
                        m_view.PassFailSdt.SetAlarmStatus(AlarmViewItemStatus.Alarm);
                        break;
                    default:
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping as the handler above, applied to port 2's SDT indicator.
        /// </summary>
        private void SdtThresholdStatistic2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtThresholdStatistic statistic = dataModel as IDbSdtThresholdStatistic;
            if (statistic != null)
            {
                switch (statistic.CrossingIndicationSummary.Value)
                {
                    case ThresholdCrossingIndication.None:
                        m_view.PassFailSdt2.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                        break;
                    case ThresholdCrossingIndication.NotCrossed:
                        m_view.PassFailSdt2.SetAlarmStatus(AlarmViewItemStatus.NoAlarm);
                        break;
                    case ThresholdCrossingIndication.Crossed:
                        m_view.PassFailSdt2.SetAlarmStatus(AlarmViewItemStatus.Alarm);
                        break;
                    default:
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        /// <summary>
        /// Same crossing mapping, applied to port 1's BER meter indicator.
        /// </summary>
        private void PatternThresholdStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternThresholdStatistic statistic = dataModel as IDbPatternThresholdStatistic;
            if (statistic != null)
            {
                switch (statistic.CrossingIndicationSummary.Value)
                {
                    case ThresholdCrossingIndication.None:
                        m_view.PassFailBerMeter.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                        break;
                    case ThresholdCrossingIndication.NotCrossed:
                        m_view.PassFailBerMeter.SetAlarmStatus(AlarmViewItemStatus.NoAlarm);
                        break;
                    case ThresholdCrossingIndication.Crossed:
                        m_view.PassFailBerMeter.SetAlarmStatus(AlarmViewItemStatus.Alarm);
                        break;
                    default:
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        /// <summary>
        /// Same crossing mapping, applied to port 2's BER meter indicator.
        /// </summary>
        private void PatternThresholdStatistic2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternThresholdStatistic statistic = dataModel as IDbPatternThresholdStatistic;
            if (statistic != null)
            {
                switch (statistic.CrossingIndicationSummary.Value)
                {
                    case ThresholdCrossingIndication.None:
                        m_view.PassFailBerMeter2.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                        break;
                    case ThresholdCrossingIndication.NotCrossed:
                        m_view.PassFailBerMeter2.SetAlarmStatus(AlarmViewItemStatus.NoAlarm);
                        break;
                    case ThresholdCrossingIndication.Crossed:
                        m_view.PassFailBerMeter2.SetAlarmStatus(AlarmViewItemStatus.Alarm);
                        break;
                    default:
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        /// <summary>
        /// GlobalVerdict holds an int, so each case casts the verdict enum to int: NoVerdict shows
        /// Unknown, CriteriaPassed NoAlarm and CriteriaFailed Alarm; anything else goes to
        /// Guard.Throw.
        /// </summary>
        private void ExpertModeStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExpertModeStatistic expertModeStatistic = dataModel as IDbExpertModeStatistic;
            if (expertModeStatistic != null)
            {
                switch (expertModeStatistic.GlobalVerdict.Value)
                {
                    case (int)ExpertModeStatisticCriteria.GlobalVerdictType.NoVerdict:
                        m_view.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                        break;
                    case (int)ExpertModeStatisticCriteria.GlobalVerdictType.CriteriaPassed:
                        m_view.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.NoAlarm);
                        break;
                    case (int)ExpertModeStatisticCriteria.GlobalVerdictType.CriteriaFailed:
                        m_view.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.Alarm);
                        break;
                    default:
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        /// <summary>
        /// Only the LogFull field of the global alarm statistic is used here.
        /// </summary>
        private void GlobalAlarmErrorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic globalAlarm = dataModel as IGlobalAlarmErrorStatistic;
            if (globalAlarm != null)
            {
                m_loggerFull.SetDbData(globalAlarm.LogFull);
            }
        }

        /// <summary>
        /// Start time goes through the date-time translator set up in OnRegisterViewItemPresenter.
        /// </summary>
        private void TestChronometerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTestChronometer testChord = dataModel as IDbTestChronometer;
            if (testChord != null)
            {
                m_startTime.SetDbData(testChord.StartTime);
            }
        }

        /// <summary>
        /// The count is cast to DbData of uint, which throws InvalidCastException if the model
        /// returns another implementation; a zero count has its State set to Unavailable on the
        /// value passed to the presenter.
        /// </summary>
        private void PowerUpAndRestoreStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPowerUpAndRestoreStatisticsCpp powerUpAndRestore = dataModel as IDbPowerUpAndRestoreStatisticsCpp;
            if (powerUpAndRestore != null)
            {
                DbData<uint> powerRecoveryCount = (DbData<uint>)(powerUpAndRestore.PowerRecoveryCount);
                if (powerRecoveryCount.Value == 0)
                {
                    powerRecoveryCount.State = DataState.Unavailable;
                }

                m_powerRecoveryCount.SetDbData(powerRecoveryCount);
            }
        }

        #endregion Query data

        #endregion Private helper method
    }
}
