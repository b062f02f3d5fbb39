/*
 * Drives a BERT summary screen. It wraps each widget of an IBertSummaryView in a view-item
 * presenter, subscribes to models from an IBertSummaryModelProvider, and routes each delivered
 * model to a handler that pushes its values into those presenters or straight into the view. User
 * input travels the other way, from presenter callbacks into the provider's injection operations
 * and threshold control objects. The presenters built in OnRegisterViewItemPresenter must exist
 * before any model handler runs, because the handlers call them without null checks. The BER meter
 * bar is shared state: PatternThresholdInjectionReceivedHandler sets its threshold, enable flag
 * and scale, and PatternStatisticRxReceivedHandler reads those back to choose rate or count and to
 * rescale around the measured bit error.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Overrides the register, connect-models, connect-view and disconnect-view hooks of
    /// DbModelApplicationViewPresenter; every other member is a private handler, callback or scale
    /// helper reached from those hooks.
    /// </summary>
    class BertSummaryPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// View whose widgets the presenters wrap; it is also written directly for the meter bar,
        /// scale labels, visibility flags and pass/fail items.
        /// </summary>
        private readonly IBertSummaryView m_view;
        /// <summary>
        /// Supplies the model IDs that are subscribed to and the operation and control objects that
        /// user edits are written into.
        /// </summary>
        private readonly IBertSummaryModelProvider m_modelProvider;
        /// <summary>
        /// Cached injection mode, starting at Manual to match the InjectionMode that
        /// OnApplicationConnectView gives the view. Only BitErrorInjectionReceivedHandler changes
        /// it, and PatternInjectionReceivedHandler reads it to choose which injection input to
        /// hide.
        /// </summary>
        private GlobalInjectionMode m_globalInjectionMode = GlobalInjectionMode.Manual;

        public BertSummaryPresenter(IBertSummaryView view,
                                    IBertSummaryModelProvider modelProvider, 
                                    IBertSummaryLayoutParam layoutParam,
                                    IModelDistributionManagerFactory modelDistributionManager,
                                    IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // These checks run after the base constructor has already received view;
            // modelDistributionManager and viewItemPresenterFactory go to the base without being
            // checked here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            // DirectionConfiguration on this parameter decides which models are subscribed and
            // whether the injection controls are shown.
            LayoutParam = layoutParam;
        }

        /// <summary>
        /// Contains all information about the UI.
        /// </summary>
        private IBertSummaryLayoutParam LayoutParam
        {
            get;
            set;
        }

        /// <summary>
        /// View-item presenters, one per widget, all created and registered in
        /// OnRegisterViewItemPresenter and used by the model handlers and user callbacks below;
        /// most of them are set to null in OnApplicationDisconnectView.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_status;
        private IDbDataValueTextViewItemPresenter m_startTime;
        private IDbDataUintTextViewItemPresenter m_powerRecoveryCount;
        private IDbDataAlarmAlarmOnOffAppendageViewItemPresenter m_loggerFull;
        private IDbDataValidListViewItemPresenter<GlobalInjectionMode> m_bitError;
        private IDbDataButtonViewItemPresenter m_bitErrorInjectionViewItemPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_bitErrorLedInjectionViewItemPresenter;
        private IDbDataByteTextViewItemPresenter m_amount;
        private IDbDataDoubleTextViewItemPresenter m_rate;
        private IDbDataThresholdViewItemPresenter m_berThreshold;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossAlarm;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorAlarm;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeTotalValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeAverageValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLastValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeShortestValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLongestValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionCount;
        private IDbDataThresholdViewItemPresenter m_sdtThreshold;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxNegOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxPosOffsetValue;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_offsetValue;
        private IDbDataDoubleTextViewItemPresenter m_rxFreqValue;
        
        /// <summary>
        /// Builds every presenter from the factory, binding each to its view widget, a value
        /// translator and, for editable items, a callback, then registers all of them with the base
        /// class. The two translators declared first are shared by several presenters.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // ValueTranslatorDecimal with default settings, for counts and seconds.
            ValueTranslatorDecimal valueTranslatorDecimal1Decimal = new ValueTranslatorDecimal();
            // ValueTranslatorDecimal with 3 default decimals for threshold DbData with unit microsecond.
            ValueTranslatorDecimal valueTranslatorDecimal3Decimals = new ValueTranslatorDecimal(0.001m, 3);

            // The test status enum is shown as text through an enum translator backed by the
            // TestStatus valid list.
            m_status = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<TestStatus>(
                    m_view.Status, new ValueTranslatorEnum<TestStatus>(new ValidListReferenceTestStatus()));
            // The start time arrives as a long and is shown as a year-to-second date and time
            // without an input mask.
            m_startTime = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<long>(
                    m_view.StartTime, new ValueTranslatorLongDateTimeWithoutMask(DateTimeFormat.YearMonthDayHourMinuteSecond));

            m_powerRecoveryCount = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(
                    m_view.PowerRecoveryCount, valueTranslatorDecimal1Decimal);
            
            m_loggerFull = ViewItemPresenterFactory.CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(
                    m_view.LoggerFull);

            // BER threshold editor: created with ThresholdUnit.Rate, it reports user selections to
            // OnBerThresholdSelectionChanged and is given integer and float text input creators
            // for entering values.
            m_berThreshold = ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(
                    m_view.BerThreshold, 
                    ViewItemPresenterFactory.DataStateManagementHelper, 
                    ViewItemPresenterFactory.UserBlocker, 
                    ThresholdUnit.Rate, OnBerThresholdSelectionChanged, 
                    LanguageResources.BERThreshold, 
                    InputManagerCreatorHelper.CreateIntTextInputManager, 
                    InputManagerCreatorHelper.CreateFloatTextInputManager);

            // The pattern loss alarm also shows a seconds figure through the default decimal
            // translator.
            m_patternLossAlarm = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(
                    m_view.PatternLoss);            
            m_patternLossAlarm.EnableSecondsManagement(valueTranslatorDecimal1Decimal);

            // The bit error alarm shows three figures: a rate in the injection rate exponential
            // mask, plus a count and seconds in plain decimal.
            m_bitErrorAlarm = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(
                    m_view.BitErrorAlarm);            
            m_bitErrorAlarm.EnableRateManagement(
                    new ValueTranslatorExponential(MaskStrings.InjectionRateMask));
            m_bitErrorAlarm.EnableCountManagement(valueTranslatorDecimal1Decimal);
            m_bitErrorAlarm.EnableSecondsManagement(valueTranslatorDecimal1Decimal);

            // All five disruption times share the translator with the 0.001 factor and three
            // decimals, while the disruption count below uses the default one.
            m_disruptionTimeTotalValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(
                    m_view.DisruptionTimeTotalValue, valueTranslatorDecimal3Decimals);
            m_disruptionTimeAverageValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(
                    m_view.DisruptionTimeAverageValue, valueTranslatorDecimal3Decimals);
            m_disruptionTimeLastValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(
                    m_view.DisruptionTimeLastValue, valueTranslatorDecimal3Decimals);
            m_disruptionTimeShortestValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(
                    m_view.DisruptionTimeShortestValue, valueTranslatorDecimal3Decimals);
            m_disruptionTimeLongestValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(
                    m_view.DisruptionTimeLongestValue, valueTranslatorDecimal3Decimals);
            m_disruptionCount = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(
                    m_view.DisruptionCount, valueTranslatorDecimal1Decimal);

            // SDT threshold editor built like the BER one but with ThresholdUnit.Millisecond;
            // OnSdtThresholdSelectionChanged and SdtThresholdInjectionReceivedHandler both keep it
            // in milliseconds.
            m_sdtThreshold = ViewItemPresenterFactory.CreateDbDataThresholdViewItemPresenter(
                    m_view.SdtThreshold, 
                    ViewItemPresenterFactory.DataStateManagementHelper,
                    ViewItemPresenterFactory.UserBlocker, 
                    ThresholdUnit.Millisecond, OnSdtThresholdSelectionChanged, 
                    LanguageResources.SdtThresholdMs, 
                    InputManagerCreatorHelper.CreateIntTextInputManager, 
                    InputManagerCreatorHelper.CreateFloatTextInputManager);

            // The three frequency offset presenters are identical apart from their widget: one
            // decimal, ppm unit, and thresholds supplied later by FrequencyRxReceivedHandler.
            m_maxNegOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                        m_view.MaxNegOffsetValue, 
                        ViewItemPresenterFactory.DataStateManagementHelper,
                        ViewItemPresenterFactory.UserBlocker,
                        new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                        FrequencyOffsetUnit.Ppm);
            
            m_maxPosOffsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                        m_view.MaxPosOffsetValue,
                        ViewItemPresenterFactory.DataStateManagementHelper,
                        ViewItemPresenterFactory.UserBlocker,
                        new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                        FrequencyOffsetUnit.Ppm);
            
            m_offsetValue = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                        m_view.OffsetValue,
                        ViewItemPresenterFactory.DataStateManagementHelper,
                        ViewItemPresenterFactory.UserBlocker,
                        new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal),
                        FrequencyOffsetUnit.Ppm);

            // Received frequency is shown with six significant digits and a 0.000001 factor.
            m_rxFreqValue = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
                m_view.RxFreqValue,
                new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 0.000001));

            // Injection mode list filled from the GlobalInjectionMode valid list; a user selection
            // goes to OnBitErrorModeChanged.
            m_bitError = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<GlobalInjectionMode>(
                    m_view.BitError, new ValidListReferenceGlobalInjectionMode().ReferenceList, OnBitErrorModeChanged);            
            // The inject button calls OnInjectButtonPressed on each press, and the continuous
            // toggle reports its new state to OnContinuousInjectionPressed.
            m_bitErrorInjectionViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
                    m_view.InjectButton, OnInjectButtonPressed);
            m_bitErrorLedInjectionViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                    m_view.ContinuousInjectionButton, OnContinuousInjectionPressed);

            // Editable amount (byte) and rate (double) inputs; confirmed values go to
            // OnAmountChanged and OnRateChanged.
            m_amount = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
                    m_view.Amount, OnAmountChanged,valueTranslatorDecimal1Decimal,
                    LanguageResources.Amount, InputManagerCreatorHelper.CreateIntTextInputManager);
            m_rate = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
                    m_view.Rate, OnRateChanged, new ValueTranslatorExponential(MaskStrings.InjectionRateMask),
                    LanguageResources.Rate, InputManagerCreatorHelper.CreateFloatTextInputManager);

            // Each of the twenty-three presenter fields is registered exactly once; a new
            // presenter must be added here as well or it is never registered with the base class.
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
            RegisterViewItemPresenter(m_patternLossAlarm);
            RegisterViewItemPresenter(m_bitErrorAlarm);
            RegisterViewItemPresenter(m_disruptionCount);
            RegisterViewItemPresenter(m_disruptionTimeTotalValue);
            RegisterViewItemPresenter(m_disruptionTimeAverageValue);
            RegisterViewItemPresenter(m_disruptionTimeLastValue);
            RegisterViewItemPresenter(m_disruptionTimeShortestValue);
            RegisterViewItemPresenter(m_disruptionTimeLongestValue);
            RegisterViewItemPresenter(m_rxFreqValue);
            RegisterViewItemPresenter(m_offsetValue);
            RegisterViewItemPresenter(m_sdtThreshold);
            RegisterViewItemPresenter(m_maxNegOffsetValue);
            RegisterViewItemPresenter(m_maxPosOffsetValue);
        }

        /// <summary>
        /// Subscribes each model ID to its handler. The injection, threshold-injection, frequency
        /// and global alarm models are delivered Instant, and the test, chronometer, statistic,
        /// verdict and power-up models OneTickDelayed.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.TestActivationID).
                To(TestReceivedHandler).
                At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.PatternSdtStatisticRxID).
                To(SdtStatisticRxReceivedHandler).
                At(DeliveryRate.OneTickDelayed));
            
            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.PatternStatisticRxID).
                To(PatternStatisticRxReceivedHandler).
                At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.PatternSdtThresholdInjectionID).
                To(SdtThresholdInjectionReceivedHandler).
                At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.FrequencyRxID).
                To(FrequencyRxReceivedHandler).
                At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.PatternSdtThresholdStatisticID).
                To(SdtThresholdStatisticReceivedHandler).
                At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.PatternThresholdStatisticID).
                To(PatternThresholdStatisticReceivedHandler).
                At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.ExpertModeStatisticID).
                To(ExpertModeStatisticReceivedHandler).
                At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.GlobalAlarmErrorStatisticID).
                To(GlobalAlarmErrorStatisticReceivedHandler).
                At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.TestChronometerID).
                To(TestChronometerReceivedHandler).
                At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.PowerUpAndRestoreStatisticsID).
                To(PowerUpAndRestoreStatisticsReceivedHandler).
                At(DeliveryRate.OneTickDelayed));

            // Injection models are subscribed only when the direction is not RxOnly. On RxOnly
            // their handlers never run, so the amount, rate, mode list and continuous LED
            // presenters receive no data and m_globalInjectionMode stays Manual.
            if (LayoutParam.DirectionConfiguration != DirectionConfiguration.RxOnly)
            {
                ModelDistributionOrder.Add(
                    Distribution.Of(m_modelProvider.PatternInjectionID).
                    To(PatternInjectionReceivedHandler).
                    At(DeliveryRate.Instant));

                ModelDistributionOrder.Add(
                    Distribution.Of(m_modelProvider.BitErrorInjectionID).
                    To(BitErrorInjectionReceivedHandler).
                    At(DeliveryRate.Instant));
            }
            // The BER threshold model is subscribed in every direction configuration, because it
            // sets up the meter bar scale that PatternStatisticRxReceivedHandler depends on.
            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.PatternThresholdInjectionID).
                To(PatternThresholdInjectionReceivedHandler).
                At(DeliveryRate.Instant));
        }

        /// <summary>
        /// On RxOnly the whole injection group is hidden; otherwise the view starts in Manual,
        /// matching the initial value of m_globalInjectionMode, so the first Manual mode received
        /// causes no view update.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            if (LayoutParam.DirectionConfiguration == DirectionConfiguration.RxOnly)
            {
                m_view.GlobalInjectionVisible = false;
            }
            else
            {
                m_view.InjectionMode = GlobalInjectionMode.Manual;
            }
        }

        /// <summary>
        /// Drops the presenter references once the view is disconnected; any model handler running
        /// afterwards would dereference null for these fields.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            m_status = null;
            m_startTime = null;
            m_powerRecoveryCount = null;
            m_loggerFull = null;
            m_bitError = null;
            m_amount = null;
            m_berThreshold = null;
            m_patternLossAlarm = null;
            m_bitErrorAlarm = null;
            m_disruptionTimeTotalValue = null;
            m_disruptionTimeAverageValue = null;
            m_disruptionTimeLastValue = null;
            m_disruptionTimeShortestValue = null;
            m_disruptionTimeLongestValue = null;
            m_disruptionCount = null;
            m_sdtThreshold = null;
            m_maxNegOffsetValue = null;
            m_maxPosOffsetValue = null;
            m_offsetValue = null;
            m_rxFreqValue = null;
        }

        /// <summary>
        /// This method sets the scale labels of the meter bar in order to adjust
        /// them to the greatest rate value between the current value and the threshold.
        /// </summary>
        /// <param name="threshold">The threshold value</param>
        /// <param name="currentValue">The current value.</param>
        private void SetRateScaleLabels(double threshold, double currentValue)
        {
            // The scale is sized for the larger of threshold and measured rate so that both stay
            // inside the bar.
            double greatestRateValue = threshold > currentValue ? threshold : currentValue;
            double roundDivider = 1.0;
            // Scales the value up by tens until it reaches at least 1 and records the factor, so
            // that the next step can round to one decimal of its leading digit. Zero is skipped,
            // since it would never reach 1.
            while (greatestRateValue < 1 && greatestRateValue != 0)
            {
                greatestRateValue *= 10;
                roundDivider /= 10;
            }

            // Example: 3.4e-5 is multiplied by ten five times to reach about 3.4 with a divider of
            // 1e-5, rounds to 3.4 and becomes 3.4e-5 again. A value such as 9.96e-5 rounds to 10.0
            // and becomes 1e-4, which moves it into the next decade.
            greatestRateValue = Math.Round(greatestRateValue, 1) * roundDivider;

            // At 1 or more, the bar is fixed to the range 0 to 1, and the top label reads as
            // greater than 1.
            if (greatestRateValue >= 1)
            {
                SetScaleLabels("0", "2.50E-01", "5.00E-01", "7.50E-01", ">1.00E-00",
                               0, 1, threshold);
                return;
            }

            // x is the exponent of the label step below d: the loop starts at d = 1e-13 with x =
            // 14 and lowers x by one as d grows tenfold, so the first decade bound above the value
            // sets the bar maximum d, with quarter labels at 2.5, 5.0 and 7.5 times 10^-x.
            int x = 14;
            for (double d = 0.0000000000001; d <= 1; d *= 10)
            {
                // Example: 3.4e-5 first falls below d at d = 1e-4, where x = 5, giving labels
                // 2.5E-05, 5.0E-05, 7.5E-05, >1.0E-04 and a maximum of 1e-4. A value of zero stops
                // at the first pass, with labels in E-14 and a maximum of 1e-13.
                if (greatestRateValue < d)
                {
                    // The three branches only zero-pad exponents to two digits: x above 10 needs
                    // no padding, x = 10 pads just the top label (>1.0E-09), and lower x pads all
                    // of them.
                    if (x > 10)
                        SetScaleLabels("0", "2.5E-" + x, "5.0E-" + x, "7.5E-" + x, ">1.0E-" + (x - 1),
                                   0, d, threshold);
                    else if (x == 10)
                        SetScaleLabels("0", "2.5E-" + x, "5.0E-" + x, "7.5E-" + x, ">1.0E-0" + (x - 1),
                                   0, d, threshold);
                    else
                        SetScaleLabels("0", "2.5E-0" + x, "5.0E-0" + x, "7.5E-0" + x, ">1.0E-0" + (x - 1),
                                   0, d, threshold);
                    return;
                }
                x--;
            }
        }

        /// <summary>
        /// This method sets the scale labels of the meter bar in order to adjust
        /// them to the greatest count value between the current value and the threshold.
        /// </summary>
        /// <param name="threshold">The threshold value</param>
        /// <param name="currentValue">The current value.</param>
        private void SetCountScaleLabels(double threshold, double currentValue)
        {
            // The count scale is also sized for the larger of threshold and measured count.
            double greatestCountValue = threshold > currentValue ? threshold : currentValue;
            int roundDivider = 1;
            // Reduces the value to a single leading digit by dividing by ten and tracks the power
            // of ten removed.
            while (greatestCountValue >= 10)
            {
                greatestCountValue /= 10;
                roundDivider *= 10;
            }

            // Math.Round here uses banker's rounding, so 2.5 becomes 2. Example: 3470 becomes 3.47
            // with a divider of 1000, rounds to 3 and returns as 3000. A value such as 9.6 rounds
            // up to 10, which moves it into the next decade.
            greatestCountValue = Math.Round(greatestCountValue) * roundDivider;

            // Values below 10 get a fixed 0 to 10 scale with only the middle step labelled; values
            // of a million or more are capped at a 0 to 1000000 scale.
            if (greatestCountValue < 10)
            {
                SetScaleLabels("0", "--", "5", "--", ">10",
                               0, 10, threshold);
            }
            else if (greatestCountValue >= 1000000)
            {
                SetScaleLabels("0", "250000", "500000", "750000", ">1000000",
                               0, 1000000, threshold);
            }
            else
            {
                // This branch only sees values of at least 10, so the first bound that can match
                // is 100 and the quarter labels are always whole numbers. Example: 3000 first
                // falls below 10000, giving 2500, 5000, 7500, >10000 and a maximum of 10000.
                for (double d = 10; d <= 1000000; d *= 10)
                {
                    if (greatestCountValue < d)
                    {
                        SetScaleLabels("0", (d / 4).ToString(), (d / 2).ToString(), (d * 0.75).ToString(), ">" + d,
                                       0, d, threshold);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the five step labels and the meter range and threshold together; both scale
        /// helpers pass 0 as the minimum.
        /// </summary>
        private void SetScaleLabels(string label1, string label2, string label3, string label4, string label5,
                                    double min, double max, double threshold)
        {
            m_view.ScaleStep1.Text = label1;
            m_view.ScaleStep2.Text = label2;
            m_view.ScaleStep3.Text = label3;
            m_view.ScaleStep4.Text = label4;
            m_view.ScaleStep5.Text = label5;
            m_view.MeterBar.MinimumValue = min;
            m_view.MeterBar.MaximumValue = max;
            m_view.MeterBar.ThresholdValue = threshold;
        }

        /// <summary>
        /// Method for the "new bit error injection mode selected" event.
        /// On selection of another bit error injection mode, this method sets 
        /// the corresponding mode in the DataLink.
        /// </summary>
        /// <param name="mode">The new bit error injection mode, as selected in 
        /// the ComboBox.</param>
        private void OnBitErrorModeChanged(GlobalInjectionMode mode)
        {
            // Writes the mode to the operation only. m_globalInjectionMode and the view's
            // InjectionMode change only once the BitErrorInjection model comes back through
            // BitErrorInjectionReceivedHandler.
            m_modelProvider.BitErrorInjectionOperation.InjectionMode = mode;
        }

        /// <summary>
        /// The "inject" button pressed event.
        /// On each click of the button, the bit error injection operation is asked to
        /// start a new bit error injection. 
        /// </summary>
        void OnInjectButtonPressed()
        {
            // A press maps straight to StartInjection; stopping happens only through the
            // continuous toggle.
            m_modelProvider.BitErrorInjectionOperation.StartInjection();
        }

        /// <summary>
        /// It starts an injection if the State of the button is enabled.
        /// </summary>
        /// <param name="value">State of the button.</param>
        void OnContinuousInjectionPressed(bool value)
        {
            // The toggle state chooses the call: true starts an injection and false stops it.
            if (value)
            {
                m_modelProvider.BitErrorInjectionOperation.StartInjection();
            }
            else
            {
                m_modelProvider.BitErrorInjectionOperation.StopInjection();
            }
        }

        /// <summary>
        /// This method is called when the "New value for the amount of bit errors" event 
        /// occurs. When a new value for the amount of bit error is available,
        /// set it in the DataLink.
        /// </summary>
        /// <param name="value">The new amount; as indicated in the text box</param>
        void OnAmountChanged(byte value)
        {
            // The shown amount is refreshed from the PatternInjection model when
            // PatternInjectionReceivedHandler next runs, not from this write.
            m_modelProvider.PatternInjectionOperation.AmountOfManualErrors = value;
        }

        /// <summary>
        /// This method is called when the "New value for the injection rate" event 
        /// occurs. When a new value for the injection rate is available,
        /// set it in the DataLink.
        /// </summary>
        /// <param name="value">The new injection rate; as indicated in the text box</param>
        void OnRateChanged(double value)
        {
            // As with the amount, the displayed rate comes back through
            // PatternInjectionReceivedHandler.
            m_modelProvider.PatternInjectionOperation.AutomatedErrorRate = value;
        }

        /// <summary>
        /// Method for the "new BER threshold selected" event.
        /// On selection of another BER threshold, this method sets the
        /// corresponding threshold in the DataLink.
        /// </summary>
        /// <param name="args">The new BER threshold, as selected in the UI.</param>
        private void OnBerThresholdSelectionChanged(IThresholdContainer args)
        {
            IDbPatternThresholdInjectionCtrl thresholds = m_modelProvider.PatternThresholdInjection;
            // The value is read from args under whichever unit m_berThreshold currently reports,
            // so it can be a rate or a count, and it is passed for PatternThreshold.Bit.
            thresholds.SetThresholdValueOnActiveUnit(PatternThreshold.Bit,
                                                     args.Units[m_berThreshold.ThresholdUnit].Value);
        }

        /// <summary>
        /// Method for the "new SDT threshold selected" event.
        /// On selection of another SDT threshold, this method sets the
        /// corresponding threshold in the DataLink.
        /// </summary>
        /// <param name="args">The new SDT threshold, as selected in the UI.</param>
        private void OnSdtThresholdSelectionChanged(IThresholdContainer args)
        {
            IDbSdtThresholdInjectionCtrl thresholds = m_modelProvider.PatternSdtThresholdInjection;
            // The value is always read under ThresholdUnit.Millisecond, which matches the unit
            // that SdtThresholdInjectionReceivedHandler requests for this threshold.
            thresholds.SetThresholdValueOnActiveUnit(SdtThreshold.Sdt, 
                                                     args.Units[ThresholdUnit.Millisecond].Value);
        }

        /// <summary>
        /// Like every handler below, it casts with as and does nothing when the delivered model is
        /// null or of another type.
        /// </summary>
        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            ITestActivation testActivation = dataModel as ITestActivation;
            if (testActivation != null)
            {
                m_status.SetDbData(testActivation.TestStatus);
            }
        }

        private void PatternInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternInjection patternInjection = dataModel as IDbPatternInjection;
            if (patternInjection != null)
            {
                // Both inputs are refreshed on every delivery, whichever one is visible.
                m_amount.SetDbData(patternInjection.AmountOfManualErrors);
                m_rate.SetDbData(patternInjection.AutomatedErrorRate);

                // We hide rate viewItem if mode is manual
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

        private void BitErrorInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBitErrorInjection bitErrorInjection = dataModel as IDbBitErrorInjection;
            if (bitErrorInjection != null)
            {
                // The mode list is refreshed on every delivery; the LED state is pushed only in
                // Continuous or Rate mode, and in Manual it keeps its last value.
                m_bitError.SetDbData(bitErrorInjection.Mode);

                if (bitErrorInjection.Mode.Value == GlobalInjectionMode.Continuous
                    || bitErrorInjection.Mode.Value == GlobalInjectionMode.Rate)
                {
                    m_bitErrorLedInjectionViewItemPresenter.SetDbData(bitErrorInjection.InjectionStatus);
                }
                
                // Comparing with the cached mode means the view's InjectionMode is written only
                // when the mode actually changes.
                if(m_globalInjectionMode != bitErrorInjection.Mode.Value)
                {
                    // We save the injection mode when it changes to not change de visibility of continuous view.
                    m_globalInjectionMode = bitErrorInjection.Mode.Value;
                    m_view.InjectionMode = bitErrorInjection.Mode.Value;
                }
            }
        }

        private void SdtStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtStatisticRx sdtStatisticRx = dataModel as IDbSdtStatisticRx;
            if(sdtStatisticRx != null)
            {
                // Five disruption times shown through the 0.001 factor translator, plus the count
                // through the default one.
                m_disruptionTimeTotalValue.SetDbData(sdtStatisticRx.TotalDisruptionTime);
                m_disruptionTimeAverageValue.SetDbData(sdtStatisticRx.AverageDisruptionTime);
                m_disruptionTimeLastValue.SetDbData(sdtStatisticRx.LastDisruptionTime);
                m_disruptionTimeShortestValue.SetDbData(sdtStatisticRx.ShortestDisruptionTime);
                m_disruptionTimeLongestValue.SetDbData(sdtStatisticRx.LongestDisruptionTime);
                m_disruptionCount.SetDbData(sdtStatisticRx.TotalDisruptionCount);
            }
        }
        
        /// <summary>
        /// Pattern loss and bit error alarms are refreshed on every delivery; only a Readonly bit
        /// error also feeds the meter bar.
        /// </summary>
        private void PatternStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternStatisticRx patternStatisticRx = dataModel as IDbPatternStatisticRx;
            if (patternStatisticRx != null)
            {
                m_patternLossAlarm.SetDbData(patternStatisticRx.Alarms[PatternAlarmType.Lss]);
                m_bitErrorAlarm.SetDbData(patternStatisticRx.Errors[PatternErrorType.BitError]);
                // A measured bit error comes in the state the instrument gives measured data: Readonly.
                if(patternStatisticRx.Errors[PatternErrorType.BitError].State == DataState.Readonly)
                {
                    IErrorContainer errorValue = patternStatisticRx.Errors[PatternErrorType.BitError].Value;
                    // Rate is used when the BER threshold unit is Rate or the meter threshold is
                    // disabled, which PatternThresholdInjectionReceivedHandler does for an
                    // unsettled threshold model; in all other cases the count is used.
                    double biterrorvalueUsed = (m_berThreshold.ThresholdUnit == ThresholdUnit.Rate) ||
                                               !m_view.MeterBar.ThresholdEnabled
                                                   ? errorValue.Rate
                                                   : errorValue.Count;
                    // The threshold comes from the meter bar, where SetScaleLabels stored it
                    // during the last threshold delivery.
                    double threshold = m_view.MeterBar.ThresholdValue;

                    // We reset the scale with the greatest value between the threshold value ans the biterror value
                    if ((m_berThreshold.ThresholdUnit == ThresholdUnit.Rate) ||
                        !m_view.MeterBar.ThresholdEnabled)
                    {
                        SetRateScaleLabels(threshold, biterrorvalueUsed);
                    }
                    else
                    {
                        // Example: with the unit set to count, a threshold of 100 and a count of
                        // 347, 347 reduces to 3 with a divider of 100, giving 300 and a scale of
                        // 250, 500, 750, >1000.
                        SetCountScaleLabels(threshold, biterrorvalueUsed);
                    }
                    m_view.MeterBar.CurrentValue = biterrorvalueUsed;
                }
                else
                {
                    // Any other state clears the bar value but keeps the current scale and labels.
                    m_view.MeterBar.CurrentValue = 0;
                }
            }
        }

        private void SdtThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtThresholdInjection sdtThresholdInjection = dataModel as IDbSdtThresholdInjection;
            if(sdtThresholdInjection != null)
            {
                // The SDT threshold is only edited in time units. OnSdtThresholdSelectionChanged
                // always reads ThresholdUnit.Millisecond, so any other active unit is switched back to
                // TIME here.
                if (sdtThresholdInjection.Thresholds[SdtThreshold.Sdt].Value.ActiveUnit !=
                    ThresholdUnit.Millisecond)
                {
                    IDbSdtThresholdInjectionCtrl sdtThresholdInjectionCtrl = m_modelProvider.PatternSdtThresholdInjection;
                    sdtThresholdInjectionCtrl.SetActiveThresholdUnit(SdtThreshold.Sdt,
                                                                     ThresholdUnit.Millisecond);
                }

                // The received threshold data is shown as delivered, including when a unit switch
                // has just been requested above.
                m_sdtThreshold.SetDbData(sdtThresholdInjection.Thresholds[SdtThreshold.Sdt]);
            }
        }

        private void PatternThresholdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternThresholdInjection berThresholdInjection = dataModel as IDbPatternThresholdInjection;
            if(berThresholdInjection != null)
            {
                // The active unit and its value are read before the settled check, which may
                // override both.
                ThresholdUnit activeUnit = berThresholdInjection.Thresholds[PatternThreshold.Bit].Value.ActiveUnit;
                double valueThreshold = berThresholdInjection.Thresholds[PatternThreshold.Bit].Value.Units[activeUnit].Value;

                m_berThreshold.SetDbData(berThresholdInjection.Thresholds[PatternThreshold.Bit]);

                // A model that is not settled (Readonly or Editable) shows a plain rate bar with no threshold mark and
                // no side meter. That disabled state is also what makes
                // PatternStatisticRxReceivedHandler choose the rate.
                if (berThresholdInjection.State != ObjectState.Readonly && berThresholdInjection.State != ObjectState.Editable)
                {
                    activeUnit = ThresholdUnit.Rate;
                    valueThreshold = 0;

                    // A disabled threshold with no side meter is what
                    // PatternStatisticRxReceivedHandler later treats as rate mode.
                    m_view.MeterBar.ThresholdEnabled = false;
                    m_view.MeterBar.SideMeterSize = 0;
                }
                else
                {
                    m_view.MeterBar.ThresholdEnabled = true;
                    m_view.MeterBar.SideMeterSize = 3;
                }

                // We show a rate or a count depending on the Unit type.
                if (activeUnit == ThresholdUnit.Rate)
                {
                    // The bar's current value is passed so that the new scale still covers the
                    // last measured figure, and the caption switches between rate and count to
                    // match.
                    SetRateScaleLabels(valueThreshold,m_view.MeterBar.CurrentValue);
                    m_view.BitErrorRate.Text = LanguageResources.BitErrorRate;
                }
                else
                {
                    SetCountScaleLabels(valueThreshold, m_view.MeterBar.CurrentValue);
                    m_view.BitErrorRate.Text = LanguageResources.BitErrorCount;
                }
            }
        }

        private void FrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbFrequencyRx frequencyRx = dataModel as IDbFrequencyRx;
            if (frequencyRx != null)
            {
                // For each offset presenter the above and below thresholds are set before the
                // data, so each value is shown against thresholds from the same model.
                m_rxFreqValue.SetDbData(frequencyRx.FrequencyRx);
                
                 m_offsetValue.SetThresholds(frequencyRx.FrequencyOffsetAboveThreshold,
                                            frequencyRx.FrequencyOffsetBelowThreshold);
                m_offsetValue.SetDbData(frequencyRx.FrequencyOffsetRx);

                m_maxPosOffsetValue.SetThresholds(frequencyRx.FrequencyOffsetAboveThreshold,
                                                  frequencyRx.FrequencyOffsetBelowThreshold);
                m_maxPosOffsetValue.SetDbData(frequencyRx.FrequencyPositiveOffsetRx);

                m_maxNegOffsetValue.SetThresholds(frequencyRx.FrequencyOffsetAboveThreshold,
                                                  frequencyRx.FrequencyOffsetBelowThreshold);
                m_maxNegOffsetValue.SetDbData(frequencyRx.FrequencyNegativeOffsetRx);                
            }
        }

        private void SdtThresholdStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSdtThresholdStatistic sdtStatisticRx = dataModel as IDbSdtThresholdStatistic;
            if(sdtStatisticRx != null)
            {
                // Maps the crossing summary to the SDT pass/fail item: None to Unknown, NotCrossed
                // to NoAlarm and Crossed to Alarm. Any other value goes to Guard.Throw.
                switch(sdtStatisticRx.CrossingIndicationSummary.Value)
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

        private void PatternThresholdStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternThresholdStatistic ptsts = dataModel as IDbPatternThresholdStatistic;
            if(ptsts != null)
            {
                // Same mapping as the SDT summary, applied to the BER meter's pass/fail item.
                switch(ptsts.CrossingIndicationSummary.Value)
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

        private void ExpertModeStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExpertModeStatistic dbExpertModeStatistic = dataModel as IDbExpertModeStatistic;
            if(dbExpertModeStatistic != null)
            {
                // The global verdict is numeric: 0 maps to Unknown, 1 to NoAlarm and 2 to Alarm,
                // and any other number goes to Guard.Throw.
                switch(dbExpertModeStatistic.GlobalVerdict.Value)
                {
                    case 0:
                        m_view.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                        break;
                    case 1:
                        m_view.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.NoAlarm);
                        break;
                    case 2:
                        m_view.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.Alarm);
                        break;
                    default:
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        private void GlobalAlarmErrorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic globalAlarmErrorStatistic = dataModel as IGlobalAlarmErrorStatistic;
            if(globalAlarmErrorStatistic != null)
            {
                // Only the log-full alarm is taken from this model.
                m_loggerFull.SetDbData(globalAlarmErrorStatistic.LogFull);
            }
        }

        private void TestChronometerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTestChronometer testChronometer = dataModel as IDbTestChronometer;
            if(testChronometer != null)
            {
                // The start time goes through the date-time translator set up for m_startTime.
                m_startTime.SetDbData(testChronometer.StartTime);
            }
        }

        private void PowerUpAndRestoreStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPowerUpAndRestoreStatisticsCpp powerUpAndRestoreStatistic = dataModel as IDbPowerUpAndRestoreStatisticsCpp;
            if(powerUpAndRestoreStatistic != null)
            {
                // Zero recoveries are marked Unavailable on the received data, so the label shows no
                // value instead of 0.
                DbData<uint> powerRecoveryLabel = (DbData<uint>)powerUpAndRestoreStatistic.PowerRecoveryCount;
                if(0u == powerRecoveryLabel.Value)
                {
                    powerRecoveryLabel.State = DataState.Unavailable;
                }
                m_powerRecoveryCount.SetDbData(powerRecoveryLabel);
            }
        }
    }
}
