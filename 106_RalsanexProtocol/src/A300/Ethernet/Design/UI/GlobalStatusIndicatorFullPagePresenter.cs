/*
 * Drives a full-page global status indicator that shows a running timer, a pass/fail verdict and
 * an alarm summary, and opens a workspace view when clicked. Connecting the view resets both
 * status areas to "--"/NotAvailable and sets the provider's full-page flag; disconnecting removes
 * the click handler and clears the flag. Each registered model notification lands in one of the
 * three update methods. Each method casts the base object to its model type, reads a member state
 * and a value, and maps them to view states and localized texts. The verdict and alarm models are
 * registered only when the provider reports them as supported; otherwise those areas keep their
 * connect-time defaults.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using EventHandler = System.EventHandler;

namespace Ralsanex.Protocol.A300.Ethernet.Design.UI
{
    /// <summary>
    /// The view, provider, activation service, layout parameter and globalization service are held
    /// in readonly fields, so they are fixed for the presenter's lifetime.
    /// </summary>
    public class GlobalStatusIndicatorFullPagePresenter : BaseObjectApplicationViewPresenter
    {
        /// <summary>
        /// Placeholder text shown wherever a status is unknown, unavailable or not yet received.
        /// </summary>
        private const string PENDING = "--";
        private readonly IGlobalStatusIndicatorViewIDLayoutParam m_linkedViewID;
        private readonly IViewActivationService m_viewActivationService;
        private readonly IGlobalStatusIndicatorFullView m_globalView;
        private readonly IGlobalStatusIndicatorModelProvider m_modelProvider;
        private readonly IGlobalizationServices m_globalization;

        /// <summary>
        /// GlobalStatusIndicatorFullPagePresenter constructor.
        /// </summary>
        /// <param name="view"> The View requie by the MVP design pattern.</param>
        /// <param name="invokable">This parameter is required to use the invoke to display message in dialog view due to access-specifier.
        /// See <see cref="Ralsanex.Protocol.Application.FrameworkTypes.IInvokable"/></param>
        /// <param name="modelProvider">This parameter is required to access to all the models relative to this class
        /// See <see cref="IGlobalStatusIndicatorModelProvider"/></param>
        /// <param name="viewActivationService">Allow to load a specific view at any time in the GUI.
        /// <see cref="IViewActivationService"/></param>
        /// <param name="param">This parameter is required to set the workspace view to show in the application deck by globalStatus indicator.
        /// <see cref="IGlobalStatusIndicatorViewIDLayoutParam"/></param>
        /// <param name="globalization">Object to return the string changed if the language is not the same.
        /// <see cref="IGlobalizationServices"/></param>
        public GlobalStatusIndicatorFullPagePresenter(IGlobalStatusIndicatorFullView view,
            IInvokable invokable,
            IGlobalStatusIndicatorModelProvider modelProvider,
            IViewActivationService viewActivationService,
            IGlobalStatusIndicatorViewIDLayoutParam param,
            IGlobalizationServices globalization)
            : base(view, invokable)
        {
            // Each of these four dependencies is checked here, and a null throws before any field
            // is assigned.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            Guard.ThrowIfParamNull(param, "linkedViewID");
            Guard.ThrowIfParamNull(globalization, "globalization");
            m_globalView = view;
            m_modelProvider = modelProvider;
            m_viewActivationService = viewActivationService;
            m_linkedViewID = param;
            m_globalization = globalization;
        }

        /// <see cref="Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewPresenter.OnBaseObjectConnectView"/>
        protected sealed override void OnBaseObjectConnectView()
        {
            // The handler is added here and removed on disconnect, keeping one subscription per
            // connection; a second connect without a disconnect would add it twice and load the
            // view twice per click.
            m_globalView.Click += OnGlobalStatusIndicatorViewClick;
            // Both status areas start as NotAvailable with "--", so nothing stale shows before the
            // first notification arrives.
            m_globalView.AlarmStatus = XAlarmState.NotAvailable;
            m_globalView.AlarmStatusText = PENDING;
            m_globalView.PassFailStatus = XAlarmState.NotAvailable;
            m_globalView.PassFailStatusText = PENDING;
            m_globalView.AlarmHistoryStatus = XHistoryState.NotAvailable;
            // The view is set to display both the pass/fail and the alarm areas, even if the
            // provider reports one of them as unsupported.
            m_globalView.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.PassFailAndAlarmStatus;
            // Set only while the view is connected; disconnect resets it to false.
            m_modelProvider.IsFullPageAlarmIndicatorLoaded = true;
        }

        /// <see cref="Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewPresenter.OnBaseObjectDisconnectView"/>
        protected override void OnBaseObjectDisconnectView()
        {
            m_globalView.Click -= OnGlobalStatusIndicatorViewClick;
            m_modelProvider.IsFullPageAlarmIndicatorLoaded = false;
        }

        /// <see cref="Ralsanex.Protocol.Ethernet.Framework.BaseObjectApplicationViewPresenter.OnRegisterBaseObjectForNotification"/>
        protected override void OnRegisterBaseObjectForNotification()
        {
            // The test statistic is always registered, but the verdict and alarm models only when
            // supported. For example, with IsAlarmSupported false the alarm area keeps the "--"
            // set on connect.
            base.RegisterBaseObjectForNotification(m_modelProvider.TestStatisticModel, UpdateViewTestStatistic);
            if (m_modelProvider.IsVerdictSupported) base.RegisterBaseObjectForNotification(m_modelProvider.ExpertModeStatisticModel, UpdateViewExpertModeStatistic);
            if (m_modelProvider.IsAlarmSupported) base.RegisterBaseObjectForNotification(m_modelProvider.AlarmSummaryModel, UpdateViewTestAlarmSummary);
        }
        #region EventHandler

        /// <summary>
        /// Occurs when the global status indicator is clicked.
        /// </summary>
        private void OnGlobalStatusIndicatorViewClick(object sender, System.EventArgs e)
        {
            // The target workspace ID is read from the layout parameter on each click, not
            // captured at construction.
            m_viewActivationService.LoadView(m_linkedViewID.ApplicationDeckWorkspaceViewID);
        }

        #endregion

        #region update methods

        private void UpdateViewTestStatistic(IBaseObject baseObject)
        {
            //modelData is the object ITestStatistic to update the global state and the running timer.
            var modelData = (ITestStatistic)baseObject;
            // A null notification object is still null after the cast and throws here, while an
            // object of another type already fails at the cast.
            Guard.ThrowIfParamNull(modelData, "testStatisticModel");

            // The running timer is converted to a TimeSpan and pushed to the view on every
            // test-statistic notification.
            var runningTimer = (System.TimeSpan)modelData.RunningTimer;
            m_globalView.Time = runningTimer;
            // A stopped and a running timer both have no events pending.
            m_globalView.RunningTimerState = RunningTimerState.Normal;
        }

        private void UpdateViewExpertModeStatistic(IBaseObject baseObject)
        {
            //modelData is the object IExpertModeStatistic to update the global verdict
            var modelData = (IExpertModeStatistic)baseObject;
            Guard.ThrowIfParamNull(modelData, "expertModeStatisticModel");

            // The member state of GlobalVerdict decides whether the verdict is shown: editable or
            // unsupported shows it, and any other state falls back to "--".
            var modelState = modelData.GetMemberState("GlobalVerdict");
            var globalVerdict = modelData.GlobalVerdict;

            if (modelState == EObjectState.ObjectStateEditable || modelState == EObjectState.ObjectStateUnsupported)
            {
                // Fail maps to AlarmOn and Pass to AlarmOff, each with a localized text, and None
                // resets to "--". A verdict outside these three leaves the previous pass/fail
                // display unchanged.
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
        }

        private void UpdateViewTestAlarmSummary(IBaseObject baseObject)
        {
            //modelData is obver the IAlarmSummary object to update the global Alarm.
            var modelData = (IAlarmSummary)baseObject;
            Guard.ThrowIfParamNull(modelData, "alarmSummaryModel");

            // The same gate as for the verdict: only an editable or unsupported GlobalAlarm state
            // lets the alarm show, and any other state resets all three alarm fields to
            // "--"/NotAvailable.
            var modelState = modelData.GetMemberState("GlobalAlarm");
            var alarm = modelData.GetGlobalAlarm();

            if (modelState == EObjectState.ObjectStateEditable || modelState == EObjectState.ObjectStateUnsupported)
            {
                // A null alarm returns without touching the view, so the last shown alarm state
                // stays on screen.
                if (alarm == null)
                {
                    return;
                }
                // A present current alarm wins, then a present history alarm, then the current
                // state alone. For example, current Absent with history Present shows the NoAlarm
                // text, AlarmOff and HistoryOn.
                if (alarm.CurrentState == EAlarmState.AlarmStatePresent)
                {
                    m_globalView.AlarmStatusText = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Alarm.Alarm");
                    m_globalView.AlarmStatus = XAlarmState.AlarmOn;
                    m_globalView.AlarmHistoryStatus = XHistoryState.AlarmOn;
                }
                else if (alarm.HistoryState == EAlarmState.AlarmStatePresent)
                {
                    m_globalView.AlarmStatusText = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Alarm.NoAlarm");
                    m_globalView.AlarmStatus = XAlarmState.AlarmOff;
                    m_globalView.AlarmHistoryStatus = XHistoryState.HistoryOn;
                }
                else
                {
                    var status = PENDING;
                    var state = XAlarmState.NotAvailable;

                    // Reached only when neither state is present. Absent shows NoAlarm with
                    // AlarmOff, while Inactive and any other state keep the "--"/NotAvailable
                    // defaults set just above. History is always set to HistoryOff on this path.
                    switch (alarm.CurrentState)
                    {
                        case EAlarmState.AlarmStateAbsent:
                            status = m_globalization.GetString(LanguageApplicationFramework.ID, "GlobalIndicator.Alarm.NoAlarm");
                            state = XAlarmState.AlarmOff;
                            break;
                        case EAlarmState.AlarmStateInactive:
                            status = PENDING;
                            state = XAlarmState.NotAvailable;
                            break;
                    }
                    m_globalView.AlarmStatusText = status;
                    m_globalView.AlarmStatus = state;
                    m_globalView.AlarmHistoryStatus = XHistoryState.HistoryOff;
                }
            }
            else
            {
                m_globalView.AlarmStatusText = PENDING;
                m_globalView.AlarmHistoryStatus = XHistoryState.NotAvailable;
                m_globalView.AlarmStatus = XAlarmState.NotAvailable;
            }
        }
        #endregion

    }
}
