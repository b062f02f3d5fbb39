/*
 * Drives a summary screen for a telecom emulation test, showing test status, start time, power
 * recovery count, logger-full alarm, received frequency with its offsets, and the DS1 loopback
 * state. OnRegisterViewItemPresenter builds one item presenter per view field, each with a
 * translator that formats the raw value, and registers them with the base class.
 * OnApplicationConnectModels ties seven models from the model provider to handlers at instant
 * delivery. Each handler casts the incoming object and pushes its values into item presenters or
 * straight onto the view, so the item presenters must exist before any model is delivered.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class NICSUEmulationSummaryPresenter : DbModelApplicationViewPresenter
    {
        #region Member Variables

        /// <summary>
        /// The view and model provider are fixed at construction; the provider only supplies the
        /// model IDs that OnApplicationConnectModels subscribes to.
        /// </summary>
        private readonly INICSUEmulationSummaryView m_view;
        private readonly INICSUEmulationSummaryModelProvider m_modelProvider;

        /// <summary>
        /// The item presenter fields are set in OnRegisterViewItemPresenter and cleared in
        /// OnApplicationDisconnectView. The handlers call them directly, so they are expected to be
        /// set whenever a model arrives.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_statusPresenter;
        private IDbDataValueTextViewItemPresenter m_startTimePresenter;
        private IDbDataUintTextViewItemPresenter m_powerRecoveryCountPresenter;
        private IDbDataAlarmAlarmOnOffAppendageViewItemPresenter m_loggerFullPresenter;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxNegOffsetValuePresenter;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_maxPosOffsetValuePresenter;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_offsetValuePresenter;
        private IDbDataDoubleTextViewItemPresenter m_rxFreqValuePresenter;
        private IDbDataValueTextViewItemPresenter m_loopbackStatusPresenter;

        #endregion Member Variables

        public NICSUEmulationSummaryPresenter(INICSUEmulationSummaryView view, INICSUEmulationSummaryModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; the distribution manager factory and
            // item presenter factory go straight to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        protected override void OnRegisterViewItemPresenter()
        {
            // Test status is an enum turned into text through ValidListReferenceTestStatus, so
            // only its four listed values have display text.
            m_statusPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<TestStatus>(
                  m_view.Status
                , new ValueTranslatorEnum<TestStatus>(new ValidListReferenceTestStatus()));

            // Start time comes from the model as a long and is shown as year, month, day, hour,
            // minute and second.
            m_startTimePresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<long>(
                  m_view.StartTime
                , new ValueTranslatorLongDateTimeWithoutMask(DateTimeFormat.YearMonthDayHourMinuteSecond));

            // The power recovery count is a uint item shown through a decimal translator.
            m_powerRecoveryCountPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(
                m_view.PowerRecoveryCount
                , new ValueTranslatorDecimal());

            // The logger-full item is an on/off alarm presenter built from the view field alone,
            // with no translator.
            m_loggerFullPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(m_view.LoggerFull);

            // The three offset presenters share the same setup: a one-decimal float mask, ppm
            // units, and the factory's data-state helper and user blocker. Their alarm thresholds
            // are not set here but on each frequency update.
            m_maxNegOffsetValuePresenter = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                  m_view.MaxNegOffsetValue
                , ViewItemPresenterFactory.DataStateManagementHelper
                , ViewItemPresenterFactory.UserBlocker
                , new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal)
                , FrequencyOffsetUnit.Ppm);

            m_maxPosOffsetValuePresenter = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                  m_view.MaxPosOffsetValue
                , ViewItemPresenterFactory.DataStateManagementHelper
                , ViewItemPresenterFactory.UserBlocker
                , new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal)
                , FrequencyOffsetUnit.Ppm);

            m_offsetValuePresenter = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(
                  m_view.OffsetValue
                , ViewItemPresenterFactory.DataStateManagementHelper
                , ViewItemPresenterFactory.UserBlocker
                , new ValueTranslatorDouble(MaskStrings.FloatMask1Decimal)
                , FrequencyOffsetUnit.Ppm);

            // The received frequency uses a signed two-decimal mask, unlike the one-decimal offset
            // fields.
            m_rxFreqValuePresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
                  m_view.RxFreqValue
                , new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal, 1e-6));

            // Loopback status gets a plain string translator because
            // Ds1loopcodeStatisticRxReceivedHandlder builds the localized text itself.
            m_loopbackStatusPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<string>
                (m_view.LoopbackStatus, new ValueTranslator<string>());

            // Registering hands each item presenter to the base class. The order here differs from
            // the creation order above.
            RegisterViewItemPresenter(m_statusPresenter);
            RegisterViewItemPresenter(m_startTimePresenter);
            RegisterViewItemPresenter(m_powerRecoveryCountPresenter);
            RegisterViewItemPresenter(m_loggerFullPresenter);
            RegisterViewItemPresenter(m_rxFreqValuePresenter);
            RegisterViewItemPresenter(m_offsetValuePresenter);
            RegisterViewItemPresenter(m_maxNegOffsetValuePresenter);
            RegisterViewItemPresenter(m_maxPosOffsetValuePresenter);
            RegisterViewItemPresenter(m_loopbackStatusPresenter);
        }

        protected override void OnApplicationConnectModels()
        {
            // Each distribution ties one model ID from the provider to one handler, and the
            // updates are delivered instantly.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestActivationID)
                .To(TestReceivedHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyRxID)
                .To(FrequencyRxReceivedHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.GlobalAlarmErrorStatisticID)
                .To(GlobalAlarmErrorStatisticReceivedHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestChronometerID)
                .To(TestChronometerReceivedHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PowerUpAndRestoreStatisticsID)
                .To(PowerUpAndRestoreStatisticsReceivedHandler)
                .At(DeliveryRate.Instant));

            // Two DS1 models feed the loopback display. The statistic model sets the status text
            // and icon, and the injection model sets the mode prefix, so the loopback line
            // combines both.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1LoopcodeStatisticRxID)
                .To(Ds1loopcodeStatisticRxReceivedHandlder)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1LoopcodeInjectionRxID)
                .To(Ds1loopcodeInjectionRxReceivedHandlder)
                .At(DeliveryRate.Instant));
        }

        protected override void OnApplicationDisconnectView()
        {
            // Dropping the references releases the item presenters created for the disconnected
            // view. OnRegisterViewItemPresenter creates them again.
            m_statusPresenter = null;
            m_startTimePresenter = null;
            m_powerRecoveryCountPresenter = null;
            m_loggerFullPresenter = null;
            m_maxNegOffsetValuePresenter = null;
            m_maxPosOffsetValuePresenter = null;
            m_offsetValuePresenter = null;
            m_rxFreqValuePresenter = null;
            m_loopbackStatusPresenter = null;
        }

        #region RxModelUpdate Handlers

        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The as-cast yields null for any other model type, and the update is then skipped.
            var dbTestActivation = dataModel as ITestActivation;
            if (dbTestActivation != null)
                m_statusPresenter.SetDbData(dbTestActivation.TestStatus);
        }

        private void FrequencyRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // One frequency model updates four presenters: the received frequency plus the
            // current, maximum positive and maximum negative offsets.
            var dbFrequencyRx = dataModel as IDbFrequencyRx;
            if (dbFrequencyRx != null)
            {
                m_rxFreqValuePresenter.SetDbData(dbFrequencyRx.FrequencyRx);
                // Thresholds are set before SetDbData for each offset presenter, so each new value
                // is shown against the thresholds from the same update. All three offsets share
                // the same above and below thresholds.
                m_offsetValuePresenter.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_offsetValuePresenter.SetDbData(dbFrequencyRx.FrequencyOffsetRx);
                m_maxPosOffsetValuePresenter.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_maxPosOffsetValuePresenter.SetDbData(dbFrequencyRx.FrequencyPositiveOffsetRx);
                m_maxNegOffsetValuePresenter.SetThresholds(dbFrequencyRx.FrequencyOffsetAboveThreshold, dbFrequencyRx.FrequencyOffsetBelowThreshold);
                m_maxNegOffsetValuePresenter.SetDbData(dbFrequencyRx.FrequencyNegativeOffsetRx);
            }
        }

        private void GlobalAlarmErrorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Only the LogFull flag of the global alarm and error statistic is shown here.
            var globalAlarmErrorStatistic = dataModel as IGlobalAlarmErrorStatistic;
            if (globalAlarmErrorStatistic != null)
                m_loggerFullPresenter.SetDbData(globalAlarmErrorStatistic.LogFull);
        }

        private void TestChronometerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Only StartTime is taken from the chronometer model; its other values are not shown.
            var dbTestChronometer = dataModel as IDbTestChronometer;
            if (dbTestChronometer != null)
                m_startTimePresenter.SetDbData(dbTestChronometer.StartTime);
        }

        private void PowerUpAndRestoreStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Only PowerRecoveryCount is read from the power-up and restore statistics.
            var powerUpAndRestoreStatistics = dataModel as IDbPowerUpAndRestoreStatisticsCpp;
            if (powerUpAndRestoreStatistics != null)
                m_powerRecoveryCountPresenter.SetDbData(powerUpAndRestoreStatistics.PowerRecoveryCount);
        }

        private void Ds1loopcodeStatisticRxReceivedHandlder(IModelID modelID, IDbObject dataModel)
        {
            var ds1LoopcodeStatisticRx = dataModel as IDbDs1LoopcodeStatisticRx;
            string text;
            // A true LoopbackActiveStatus selects the active text and icon. Otherwise the
            // no-loopback pair is used, so the text and icon always change together.
            if (ds1LoopcodeStatisticRx.LoopbackActiveStatus.Value)
            {
                text = LanguageResources.LoopbackActive;
                // The icon is set on the view directly and does not pass through an item
                // presenter.
                m_view.LoopbackStatusIcon = Resources.LoopbackActive32x32Icon;
            }
            else
            {
                text = LanguageResources.NoLoopback;
                m_view.LoopbackStatusIcon = Resources.NoLoopback32x32Icon;
            }
            // The text is wrapped as DbData and given the Readonly state before it reaches the
            // item presenter. The item receives that state along with the text.
            var dataText = new DbData<string>(text);
            dataText.State = DataState.Readonly;
            m_loopbackStatusPresenter.SetDbData(dataText);
        }

        private void Ds1loopcodeInjectionRxReceivedHandlder(IModelID modelID, IDbObject dataModel)
        {
            var ds1LoopcodeInjectionRx = dataModel as IDbDs1LoopcodeInjectionRx;
            // LoopbackAutoConfigurationEnable chooses between the auto-response and manual
            // prefixes shown before the loopback status.
            if (ds1LoopcodeInjectionRx.LoopbackAutoConfigurationEnable.Value)
                m_view.LoopbackStatusModePrefix = LanguageResources.Ds1LoopbackMode_AutoResponse;
            else
                m_view.LoopbackStatusModePrefix = LanguageResources.Ds1LoopbackMode_Manual;
        }
        #endregion RxModelUpdate Handlers
    }

    /// <summary>
    /// Maps each TestStatus value to localized display text for the status translator. It covers
    /// four values: Aborted, Completed, Idle and InProgress.
    /// </summary>
    internal class ValidListReferenceTestStatus : ValidListReference<TestStatus>
    {
        public ValidListReferenceTestStatus()
        {
            this.Add(TestStatus.Aborted, LanguageResources.Aborted);
            this.Add(TestStatus.Completed, LanguageResources.Completed);
            this.Add(TestStatus.Idle, LanguageResources.Idle);
            this.Add(TestStatus.InProgress, LanguageResources.InProgress);
        }
    }
}
