/*
 * Presents test status on a view. OnRegisterViewItemPresenter creates four item presenters bound
 * to view fields (start time, logger-full alarm, power recovery count, status text) and registers
 * them. OnApplicationConnectModels subscribes five handlers to models identified by ModelProvider.
 * Each handler casts the incoming model to the interface it expects, ignores the model if the cast
 * fails, and passes the relevant data to its item presenter. The expert-mode handler instead sets
 * the pass/fail alarm status directly on the view. The handlers use the fields set during
 * registration, so that step must run before any model is delivered.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.ModelServices;
using System;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class TestStatusPresenter : DbModelApplicationViewPresenter
    {
        private ITestStatusView View
        {
            get;
            set;
        }

        private ITestStatusModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Only the view and the model provider are checked for null here; the two factories go
        /// straight to the base constructor.
        /// </summary>
        public TestStatusPresenter(ITestStatusView view, ITestStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }


        /// <summary>
        /// These are assigned in OnRegisterViewItemPresenter and later fed data by the model
        /// handlers; they stay null until registration runs.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_status;
        private IDbDataAlarmAlarmOnOffAppendageViewItemPresenter m_loggerFull;
        private IDbDataValueTextViewItemPresenter m_startTime;
        private IDbDataUintTextViewItemPresenter m_powerRecoveryCount;
        #region DbModelApplicationViewPresenter overrides

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The start time is a long that is rendered as a date-time down to the second.
            m_startTime = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<long>(View.StartTime, new ValueTranslatorLongDateTimeWithoutMask(DateTimeFormat.YearMonthDayHourMinuteSecond));
            m_loggerFull = ViewItemPresenterFactory.CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(View.LoggerFull);
            m_powerRecoveryCount = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(View.PowerFailureValue, new ValueTranslatorDecimal());
            // The status enum is shown as text through the localized labels in
            // ValidListReferenceTestStatus.
            m_status = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<TestStatus>(View.Status, new ValueTranslatorEnum<TestStatus>(new ValidListReferenceTestStatus()));

            RegisterViewItemPresenter(m_loggerFull);
            RegisterViewItemPresenter(m_powerRecoveryCount);
            RegisterViewItemPresenter(m_status);
            RegisterViewItemPresenter(m_startTime);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The test activation and chronometer models are delivered with a one-tick delay,
            // while the three statistic models are delivered instantly.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerGlobalAlarmErrorStatisticID).To(GlobalAlarmErrorStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestActivationID).To(TestReceivedHandler).At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerTestChronometerID).To(TestChronometerReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerPowerUpAndRestoreStatisticsID).To(PowerUpAndRestoreStatisticsReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerExpertModeStatisticID).To(ExpertModeStatisticReceivedHandler).At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // keep them connected even when the control is invisible - for reporting purposes
        }

        /// <summary>
        /// The "as" cast yields null for a model of any other type, and such a model is then
        /// silently ignored; the other handlers follow the same pattern.
        /// </summary>
        private void GlobalAlarmErrorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic stat = dataModel as IGlobalAlarmErrorStatistic;

            if( stat != null )
            {
                m_loggerFull.SetDbData(stat.LogFull);
            }
        }

        private void TestChronometerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTestChronometer dbChronometer = dataModel as IDbTestChronometer;

            if( dbChronometer != null )
            {
                m_startTime.SetDbData(dbChronometer.StartTime);
            }
        }

        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            ITestActivation test = dataModel as ITestActivation;

            if( test != null )
            {
                m_status.SetDbData(test.TestStatus);
            }
        }

        private void PowerUpAndRestoreStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            Instrument.FrameworkTypes.Database.IDbPowerUpAndRestoreStatisticsCpp stat = dataModel as Instrument.FrameworkTypes.Database.IDbPowerUpAndRestoreStatisticsCpp;

            if( stat != null )
            {
                m_powerRecoveryCount.SetDbData(stat.PowerRecoveryCount);
            }
        }

        private void ExpertModeStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExpertModeStatistic testCaseHandlerExpertMode = dataModel as IDbExpertModeStatistic;

             if ( testCaseHandlerExpertMode != null )
             {
                 // GlobalVerdict holds a byte, so it is compared with the Verdict values cast to
                 // byte. Pass maps to NoAlarm, Fail maps to Alarm and None maps to Unknown. Any
                 // other byte is passed to Guard.Throw.
                 switch (testCaseHandlerExpertMode.GlobalVerdict.Value)
                 {
                     case (byte)Verdict.Pass:
                         View.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.NoAlarm);
                         break;
                     case (byte)Verdict.Fail:
                         View.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.Alarm);
                         break;
                     case (byte)Verdict.None:
                         View.StatusPassFail.SetAlarmStatus(AlarmViewItemStatus.Unknown);
                         break;
                     default:
                         Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                         break;
                 }
             }
        }

        private void PowerUpAndRestoreStatisticsReceivedHandlerTest(IDbObject dataModel)
        {
            Instrument.FrameworkTypes.Database.IDbPowerUpAndRestoreStatisticsCpp stat = dataModel as Instrument.FrameworkTypes.Database.IDbPowerUpAndRestoreStatisticsCpp;
            Random random = new Random();
            if (stat != null)
            {
                ((Instrument.DatabaseTypes.DbData<uint>)stat.PowerRecoveryCount).State = Instrument.DatabaseTypes.DataState.Readonly;
                ((Instrument.DatabaseTypes.DbData<uint>)stat.PowerRecoveryCount).Value = Convert.ToUInt32(random.Next(5, 90));
                m_powerRecoveryCount.SetDbData(stat.PowerRecoveryCount);
            }
        }

        private void TestChronometerReceivedHandlerTest(IDbObject dataModel)
        {
            IDbTestChronometer dbChronometer = dataModel as IDbTestChronometer;
            Random random = new Random();

            if (dbChronometer != null)
            {
                ((Instrument.DatabaseTypes.DbData<long>)dbChronometer.StartTime).State = Instrument.DatabaseTypes.DataState.Readonly;
                ((Instrument.DatabaseTypes.DbData<long>)dbChronometer.StartTime).Value = Convert.ToInt64(random.Next(5,90));
                m_startTime.SetDbData(dbChronometer.StartTime);
            }
        }
        #endregion
    }
}
