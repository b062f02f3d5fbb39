using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    ///<summary>
    /// The presenter for the global status indicator control. Displays OVERALL grades throughout the protocol application.
    ///</summary>
    ///<remarks>
    /// <para>
    /// The elements that are passed to the base constructor are the view, and Invokable service.
    /// </para>
    ///</remarks>
    public class GlobalStatusIndicatorPresenter : BaseObjectApplicationViewPresenter
    {
        /// <summary>
        /// Shown as the status text whenever a state is not yet known, and used for both the alarm
        /// and the pass/fail labels.
        /// </summary>
        private const string PENDING = "--";
        private readonly IGlobalizationServices m_globalization;
        private readonly IGlobalStatusIndicatorModelProvider m_modelProvider;
        private readonly IGlobalStatusIndicatorView m_globalView;
        private readonly IViewActivationService m_viewActivationService;
        private readonly IGlobalStatusIndicatorViewIDLayoutParam m_globalStatusIndicatorViewIDLayoutParam;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalStatusIndicatorPresenter"/> class.
        /// </summary>
        ///  <param name="view">The view for the control</param>
        /// <param name="invokable">The ActivationService object.</param>
        /// <param name="modelProvider">The model provider for supplying the required models for this class.</param>
        /// <param name="globalStatusIndicatorViewIDLayoutParam">The view activation availability of the full page status indicator. The full page will load only if it is available.</param>
        /// <param name="viewActivationService">The view activation service since we do not have control over
        /// of its visibility.</param>
        /// <param name="globalization">The globalization service is used for translating strings.</param>
        ///<exception cref="NullReferenceException">When the parameter modelProvider is null.</exception>
        ///<exception cref="NullReferenceException">When the parameter globalStatusIndicatorLayoutParam is null.</exception>
        ///<exception cref="NullReferenceException">When the parameter viewActivationService is null.</exception>
        ///<exception cref="NullReferenceException">When the parameter globalization is null.</exception>
        public GlobalStatusIndicatorPresenter(IGlobalStatusIndicatorView view, IInvokable invokable, IGlobalStatusIndicatorModelProvider modelProvider, IGlobalStatusIndicatorViewIDLayoutParam globalStatusIndicatorViewIDLayoutParam, IViewActivationService viewActivationService, IGlobalizationServices globalization)
            : base(view, invokable)
        {
            // The view is not checked here; it is handed to the base constructor and stored as is,
            // so a null view fails only when the view is connected.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            // The name given to the guard differs from the parameter name, so the exception
            // message names globalStatusIndicatorLayoutParam.
            Guard.ThrowIfParamNull(globalStatusIndicatorViewIDLayoutParam, "globalStatusIndicatorLayoutParam");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            Guard.ThrowIfParamNull(globalization, "globalization");

            m_globalView = view;
            m_modelProvider = modelProvider;
            m_viewActivationService = viewActivationService;
            m_globalStatusIndicatorViewIDLayoutParam = globalStatusIndicatorViewIDLayoutParam;
            m_globalization = globalization;
        }// Method:GlobalStatusIndicator

        /// <summary>
        /// Called when the base object connects the view.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method registers the events for the GlobalStatusIndicator
        /// and Configuring GlobalAlarmStatus, PassFailStatus,GlobalAlarmHistoryStatus, and RunningTimerState.
        /// </para>
        /// </remarks>
        protected sealed override void OnBaseObjectConnectView()
        {
            // Subscribed here and removed in OnBaseObjectDisconnectView, so each connect and
            // disconnect pair leaves one handler attached at most.
            m_globalView.Click += OnGlobalStatusIndicatorViewClick;

            // set alarm state to evaluating
            m_globalView.AlarmStatus = XAlarmState.NotAvailable;
            // set alarm status label
            m_globalView.AlarmStatusText = PENDING;
            // set pass/fail status as evaluating
            m_globalView.PassFailStatus = XAlarmState.NotAvailable;
            // set pass/fail status text
            m_globalView.PassFailStatusText = PENDING;

            // set the alarm History state to evaluating
            m_globalView.AlarmHistoryStatus = XHistoryState.NotAvailable;
            // set the indicator state to show none indicator
            m_globalView.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.PassFailAndAlarmStatus;
        }// Method: OnBaseObjectConnectView

        /// <summary>
        /// Handles the click on the global status indicator view.
        /// </summary>
        /// <param name="sender">The object that is raising the event.</param>
        /// <param name="e">The EventArgs.</param>
        private void OnGlobalStatusIndicatorViewClick(object sender, EventArgs e)
        {
            // When the full page alarm indicator is already loaded, a click goes back to the
            // application deck workspace; otherwise it opens the alarm indicator page, so repeated
            // clicks toggle between the two.
            ViewID viewId = m_modelProvider.IsFullPageAlarmIndicatorLoaded ? m_globalStatusIndicatorViewIDLayoutParam.ApplicationDeckWorkspaceViewID :
                                                                    m_globalStatusIndicatorViewIDLayoutParam.AlarmIndicatorPageViewID;
            m_viewActivationService.LoadView(viewId);
        }// Method: OnGlobalStatusIndicatorViewClick

        /// <summary>
        /// Called when the base object disconnects the view.
        /// </summary>
        /// <remarks>
        /// This method un-registers the events from the GlobalStatusIndicatorView.
        /// </remarks>
        protected sealed override void OnBaseObjectDisconnectView()
        {
            m_globalView.Click -= OnGlobalStatusIndicatorViewClick;
        }//Method:OnBaseObjectDisconnectView

        /// <summary>
        /// Registers this object for notifications.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method registers the presenter for notifications from the AlarmSummaryModel, TestStatisticModel and
        /// the ExpertModeStatisticModel.
        /// It calls the methods that update the events for those models.
        /// </para>
        /// </remarks>
        protected override void OnRegisterBaseObjectForNotification()
        {
            // The running timer is always registered; the verdict and the alarm models are
            // registered only when the model provider reports support, so their view fields can
            // stay evaluating for good.
            RegisterBaseObjectForNotification((IBaseObject)m_modelProvider.TestStatisticModel, UpdateViewTestStatistic);

            if (m_modelProvider.IsVerdictSupported)
            {
                RegisterBaseObjectForNotification((IBaseObject)m_modelProvider.ExpertModeStatisticModel, UpdateViewExpertModeStatistic);
            }

            if (m_modelProvider.IsAlarmSupported)
            {
                RegisterBaseObjectForNotification((IBaseObject)m_modelProvider.AlarmSummaryModel, UpdateViewTestAlarmSummary);
            }
        }// Method: OnRegisterBaseObjectForNotification

        ///<summary>
        ///Update the GlobalRunning Timer
        ///</summary>
        ///<param name="baseObject">The base object.</param>
        /// <exception cref="NullReferenceException">When the parameter testStatisticModel is null.</exception>
        private void UpdateViewTestStatistic(IBaseObject baseObject)
        {
            // A direct cast throws InvalidCastException for a different type, so the guard below
            // catches only a null object.
            var testStatisticModel = (ITestStatistic)baseObject;

            Guard.ThrowIfParamNull(testStatisticModel, "testStatisticModel");

            // A null running timer leaves the last time and timer state on the view unchanged.
            var runningTimer = (TimeSpan?)testStatisticModel.RunningTimer;

            // do not continue if running timer is null
            if (runningTimer == null)
            {
                return;
            }

            m_globalView.Time = runningTimer.Value;
            // A stopped (zero) and a running timer both have no events pending.
            m_globalView.RunningTimerState = RunningTimerState.Normal;
        }//Method:UpdateViewTestStatistic

        ///<summary>
        /// Update the PassFailStatus and PassFailStatusText
        ///</summary>
        ///<param name="baseObject">The base object.</param>
        /// <exception cref="NullReferenceException">When the parameter expertModeStatisticModel is null.</exception>
        private void UpdateViewExpertModeStatistic(IBaseObject baseObject)
        {
            var expertModeStatisticModel = (IExpertModeStatistic)baseObject;

            Guard.ThrowIfParamNull(expertModeStatisticModel, "expertModeStatisticModel");

            // The verdict is trusted only while the member state is read-only (complete) or pending (partial); any
            // other state shows pending whatever GlobalVerdict holds.
            var verdictGlobalState = expertModeStatisticModel.GetMemberState("GlobalVerdict");
            var globalVerdict = expertModeStatisticModel.GlobalVerdict;

            if (verdictGlobalState == EObjectState.ObjectStateReadOnly || verdictGlobalState == EObjectState.ObjectStatePending)
            {
                // A verdict value other than these three cases leaves the previous pass/fail
                // status and text on the view.
                switch (globalVerdict)
                {
                    case EVerdict.VerdictFail:
                        m_globalView.PassFailStatus = XAlarmState.AlarmOn;
                        m_globalView.PassFailStatusText = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Verdict.Fail");
                        break;
                    case EVerdict.VerdictNone:
                        m_globalView.PassFailStatus = XAlarmState.NotAvailable;
                        m_globalView.PassFailStatusText = PENDING;
                        break;
                    case EVerdict.VerdictPass:
                        m_globalView.PassFailStatus = XAlarmState.AlarmOff;
                        m_globalView.PassFailStatusText = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Verdict.Pass");
                        break;
                }
            }
            else
            {
                m_globalView.PassFailStatus = XAlarmState.NotAvailable;
                m_globalView.PassFailStatusText = PENDING;
            }
        }// Method: UpdateViewExpertModeStatistic

        /// <summary>
        /// Update the alarm global status when changes occur.
        /// </summary>
        /// <param name="baseObject">The base object.</param>
        ///<exception cref="NullReferenceException">When the parameter alarmSummaryModel is null.</exception>
        private void UpdateViewTestAlarmSummary(IBaseObject baseObject)
        {
            var alarmSummaryModel = (IAlarmSummary)baseObject;

            Guard.ThrowIfParamNull(alarmSummaryModel, "alarmSummaryModel");

            // The same rule as the verdict applies: only a read-only or pending member state
            // lets the global alarm change the view.
            var alarmGlobalState = alarmSummaryModel.GetMemberState("GlobalAlarm");
            var globalAlarm = alarmSummaryModel.GetGlobalAlarm();

            if (alarmGlobalState == EObjectState.ObjectStateReadOnly || alarmGlobalState == EObjectState.ObjectStatePending)
            {
                // failsafe
                if (globalAlarm == null)
                {
                    // Returning here keeps whatever alarm fields were shown before.
                    return;
                }

                // if it has current alarm
                if (globalAlarm.CurrentState == EAlarmState.AlarmStatePresent)
                {
                    m_globalView.AlarmStatusText = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Alarm.Alarm");
                    m_globalView.AlarmStatus = XAlarmState.AlarmOn;
                    m_globalView.AlarmHistoryStatus = XHistoryState.AlarmOn;
                }
                // if it has current history
                else if (globalAlarm.HistoryState == EAlarmState.AlarmStatePresent)
                {
                    m_globalView.AlarmStatusText = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Alarm.NoAlarm");
                    m_globalView.AlarmStatus = XAlarmState.AlarmOff;
                    m_globalView.AlarmHistoryStatus = XHistoryState.HistoryOn;
                }
                else
                {
                    String text = PENDING;
                    XAlarmState globalState = XAlarmState.NotAvailable;

                    // Any current state other than absent or inactive falls through with the
                    // pending text and evaluating state set above.
                    switch (globalAlarm.CurrentState)
                    {
                        case EAlarmState.AlarmStateAbsent:
                            text = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Alarm.NoAlarm");
                            globalState = XAlarmState.AlarmOff;
                            break;
                        case EAlarmState.AlarmStateInactive:
                            text = PENDING;
                            globalState = XAlarmState.NotAvailable;
                            break;
                    }

                    m_globalView.AlarmStatusText = text;
                    m_globalView.AlarmStatus = globalState;
                    // Neither a current alarm nor history is set, so the history marker is shown
                    // as visible.
                    m_globalView.AlarmHistoryStatus = XHistoryState.HistoryOff;
                }
            }
            else
            {
                m_globalView.AlarmStatusText = PENDING;
                m_globalView.AlarmHistoryStatus = XHistoryState.NotAvailable;
                m_globalView.AlarmStatus = XAlarmState.NotAvailable;
            }
        }// Method: UpdateViewTestAlarmSummary

    }
}
