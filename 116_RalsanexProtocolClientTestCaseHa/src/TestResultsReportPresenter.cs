/*
 * Fills the test results report section from four instrument models. OnRegisterViewItemPresenter
 * creates one view item presenter each for start time, test status, duration and power recovery
 * count, links each to its label and registers it. OnApplicationConnectModels subscribes the
 * handlers, which push model fields into those presenters. The expert mode verdict is different:
 * it writes text straight onto the view's PassFailVerdict. Every handler uses an as-cast and
 * ignores a model of another type.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    #region Class TestResultsReportPresenter

    /// <summary>
    /// This class implements the test results report view presenter part.
    /// </summary>
    public class TestResultsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Class Data Fields

        /// <summary>
        /// Item presenters created at registration and set to null when the view disconnects; the
        /// model handlers write into them.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_startTime;
        private IDbDataDateTimeViewItemPresenter m_duration;
        private IDbDataValueTextViewItemPresenter m_status;
        private IDbDataUintTextViewItemPresenter m_powerRecoveryCount;

        #endregion Class Data Fields

        #region Class Properties

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        private ITestResultsReportView View { get; set; }

        /// <summary>
        /// Gets or sets the model provider.
        /// </summary>
        private ITestResultsReportModelProvider ModelProvider { get; set; }

        #endregion Class Properties

        #region Event Handlers

        private void TestChronometerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTestChronometer testChronometer = dataModel as IDbTestChronometer;
            if (testChronometer != null)
            {
                // StartTime goes to the text presenter that shows the long value as a date and
                // time, and RunningTimer goes to the date-time presenter for the duration.
                m_startTime.SetDbData(testChronometer.StartTime);
                m_duration.SetDbData(testChronometer.RunningTimer);
            }
        }

        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            ITestActivation test = dataModel as ITestActivation;
            if (test != null)
            {
                // Only TestStatus is read from the test activation model; it is translated through
                // the TestStatus enum translator.
                m_status.SetDbData(test.TestStatus);
            }
        }

        private void PowerUpAndRestoreStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPowerUpAndRestoreStatisticsCpp powerUpAndRestoreStatistics = dataModel as IDbPowerUpAndRestoreStatisticsCpp;
            if (powerUpAndRestoreStatistics != null)
            {
                // PowerRecoveryCount is shown through the uint text presenter, which uses a
                // decimal translator.
                m_powerRecoveryCount.SetDbData(powerUpAndRestoreStatistics.PowerRecoveryCount);
            }
        }

        /// <summary>
        /// Turns the global verdict into Disabled, Pass or Fail text on PassFailVerdict, without a
        /// view item presenter.
        /// </summary>
        private void ExpertModeStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExpertModeStatistic expertModeStatistic = dataModel as IDbExpertModeStatistic;

            if (expertModeStatistic != null)
            {
                // The verdict state is converted through int into the client-side DataState so
                // that it can be compared with Unavailable.
                DataState dataState = (DataState)(int)expertModeStatistic.GlobalVerdict.State;

                // An unavailable verdict shows Disabled and returns, so its Value is not examined.
                if (dataState == DataState.Unavailable)
                {
                    View.PassFailVerdict.SetAlarmStatusText(LanguageResources.Disabled);
                    return;
                }
                
                // Value is a byte compared with the byte-cast Verdict members; for example,
                // Verdict.None shows Disabled, the same text as an unavailable verdict.
                switch (expertModeStatistic.GlobalVerdict.Value)
                {
                    case (byte)Verdict.None:
                        View.PassFailVerdict.SetAlarmStatusText(LanguageResources.Disabled);
                        break;

                    case (byte)Verdict.Pass:
                        View.PassFailVerdict.SetAlarmStatusText(LanguageResources.Pass);
                        break;

                    case (byte)Verdict.Fail:
                        View.PassFailVerdict.SetAlarmStatusText(LanguageResources.Fail);
                        break;
                    
                    default:
                        // Any byte value other than None, Pass or Fail is passed to Guard.Throw as
                        // an exception, and no text is set.
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        #endregion Event Handlers

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="TestResultsReportPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager factory.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public TestResultsReportPresenter(
            ITestResultsReportView view,
            ITestResultsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Start time is held as a long and shown as year, month, day, hour, minute and second.
            m_startTime = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<long>(View.StartTime, new ValueTranslatorLongDateTimeWithoutMask(DateTimeFormat.YearMonthDayHourMinuteSecond));
            // Each presenter is linked to its matching label view item before it is registered.
            m_startTime.LinkStateDependantViewItem(View.StartTimeLabel);

            // Test status text comes from an enum translator built on the valid TestStatus list.
            m_status = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<TestStatus>(View.TestStatus, new ValueTranslatorEnum<TestStatus>(new ValidListReferenceTestStatus()));
            m_status.LinkStateDependantViewItem(View.TestStatusLabel);

            m_duration = ViewItemPresenterFactory.CreateDbDataDateTimeViewItemPresenter(View.TestDuration, new ValueTranslatorDateTime());
            m_duration.LinkStateDependantViewItem(View.TestDurationLabel);

            m_powerRecoveryCount = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(View.PowerRecoveryCount, new ValueTranslatorDecimal());
            m_powerRecoveryCount.LinkStateDependantViewItem(View.PowerRecoveryCountLabel);

            // All four presenters are registered with the base class here, after each one has been
            // created and linked.
            RegisterViewItemPresenter(m_startTime);
            RegisterViewItemPresenter(m_status);
            RegisterViewItemPresenter(m_duration);
            RegisterViewItemPresenter(m_powerRecoveryCount);
        }

        /// <summary>
        /// Called when the application framework connects to the view that this view presenter symbiotical.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
        }

        /// <summary>
        /// Called when the application framework disconnects from the view that this view presenter symbiotical.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // References are dropped when the view disconnects; they are created again the next
            // time OnRegisterViewItemPresenter runs.
            m_startTime = null;
            m_status = null;
            m_duration = null;
            m_powerRecoveryCount = null;
        }

        /// <summary>
        /// Called when the application framework connects to the models that this view presenter requires.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // All four models are distributed at position 0, each to the handler that reads its
            // type.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestActivationID).To(TestReceivedHandler).At(0));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerTestChronometerID).To(TestChronometerReceivedHandler).At(0));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerPowerUpAndRestoreStatisticsID).To(PowerUpAndRestoreStatisticsReceivedHandler).At(0));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerExpertModeStatisticID).To(ExpertModeStatisticReceivedHandler).At(0));
        }

        /// <summary>
        /// Called when the application framework disconnects from the models that this view presenter requires.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion Public Methods
    }

    #endregion Class TestResultsReportPresenter
}
