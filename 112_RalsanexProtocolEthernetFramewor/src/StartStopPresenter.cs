/*
 * Drives a shared start/stop button for a test, from the view's Start and Stop events and from the
 * F21 key on the main form. The start path asks the OnStartPressed hook, shows an activity
 * indicator, calls BeginTestStart, sets RunningStatus on the test injection model, and always
 * finishes with EndTestStart. The stop path asks OnStopPressed and calls BeginTestStop, which
 * opens a wait indicator that stays open until EndTestStop closes it. Updates to the test
 * injection model enable or disable the view from the edit states of StartEvent and StopEvent and
 * switch the button between Start and Stop. A report reminder that arrives while the stop wait
 * message is open is held back until the stop operation finishes. Connection, DTS/remote and
 * network configuration values are cached for subclasses, which customize behavior through the
 * virtual hooks.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

using RalsanexMsg = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using RalsanexMsgButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using RalsanexMsgIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
using RalsanexMsgResult = System.Windows.Forms.DialogResult;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public abstract class StartStopPresenter : SharedUIItemApplicationViewPresenter
    {
        #region Private members

        private readonly IStartStopModelProvider m_modelProvider;
        private readonly IViewActivationService m_viewActivationService;
        private readonly IStartStopViewIDLayoutParam m_layoutParam;
        private readonly IMainFormService m_mainFormService;
        /// <summary>
        /// True when StartEvent was last seen as editable. Together with m_stopStateAvailable it
        /// decides whether the view is enabled and whether RunningStatus may be changed.
        /// </summary>
        private bool m_startStateAvailable = true;
        /// <summary>
        /// The running state last shown on the button, taken from the model. A difference from the
        /// model's StopEvent state marks a start or stop transition.
        /// </summary>
        private bool m_testStarted = false;
        /// <summary>
        /// Set by BeginTestStop and cleared in the finally block of InitiateTestStopOperations.
        /// While it is set, OnTestStopped is deferred.
        /// </summary>
        private bool m_waitMessageOpen = false;
        /// <summary>
        /// Marks an OnTestStopped call that was deferred. ProcessPendingOnTestStopped runs it and
        /// then clears this flag.
        /// </summary>
        private bool m_showReportReminderIsWaiting = false;
        private bool m_stopStateAvailable = false;
        /// <summary>
        /// The single stop wait indicator. It is created by ShowWaitMessageBox and disposed by
        /// CloseWaitMessageBox.
        /// </summary>
        private IUIActivityIndicator m_startWaitMessage;
        private readonly Form m_mainForm;
        /// <summary>
        /// True when the current stop was requested through this presenter. EndTestStop reloads the
        /// started view only when this is false.
        /// </summary>
        private bool m_initiateStop = false;
        /// <summary>
        /// Both connection fields are combined with OR in ConnectionStatus.
        /// </summary>
        private bool m_connectionStatus;
        private bool m_connectionStatusThirdParty;
        /// <summary>
        /// Decides whether F21 starts or stops the test. It is set by the start and stop paths and
        /// cleared by EndTestStop.
        /// </summary>
        private bool m_isTestRunning = false;

        #endregion

        #region Constructor

        protected StartStopPresenter(IStartStopView view, IInvokable invokable, IGlobalizationServices globalizationServices,
        IMainFormService mainFormService, IStartStopModelProvider startStopModelProvider,
        IViewActivationService viewActivationService, IStartStopViewIDLayoutParam startStopViewIDLayoutParam,
        IReportService reportService)
            : base(view, invokable, globalizationServices)
        {
            Guard.ThrowIfParamNull(mainFormService, "mainFormService");
            Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            Guard.ThrowIfParamNull(startStopViewIDLayoutParam, "startStopViewIDLayoutParam");
            Guard.ThrowIfParamNull(reportService, "reportService");

            View = view;
            m_mainFormService = mainFormService;
            m_modelProvider = startStopModelProvider;
            m_viewActivationService = viewActivationService;
            m_layoutParam = startStopViewIDLayoutParam;
            // The main form is fetched once here. The key handler and both activity indicators are
            // attached to this same form.
            m_mainForm = m_mainFormService.GetMainForm();
            ReportService = reportService;
        }

        #endregion

        #region Framework methods

        #region Connect/Disconnect

        /// <summary>
        /// Resetting both flags on connect makes a reconnected view begin in the not-started state
        /// until the model reports otherwise.
        /// </summary>
        protected sealed override void OnSharedUIItemConnectView()
        {
            View.StartPressed += m_startStopView_StartPressed;
            View.StopPressed += m_startStopView_StopPressed;
            // The key handler is on the main form, so F21 works no matter which control has focus.
            m_mainForm.KeyDown += StartStopPresenter_KeyDown;
            m_testStarted = false;
            m_isTestRunning = false;
        }


        /// <summary>
        /// Removes exactly the handlers added on connect. The state flags are left as they are.
        /// </summary>
        protected sealed override void OnSharedUIItemDisconnectView()
        {
            View.StartPressed -= m_startStopView_StartPressed;
            View.StopPressed -= m_startStopView_StopPressed;
            m_mainForm.KeyDown -= StartStopPresenter_KeyDown;
        }

        protected sealed override void OnRegisterBaseObjectForNotification()
        {
            RegisterBaseObjectForNotification(m_modelProvider.TestInjectionModel, UpdateViewFromTestInjectionModel);

            RegisterBaseObjectForNotification(m_modelProvider.RscViewConfigurationModel, UpdateDtsAndRemoteStatusFromRscViewConfiguration);
            RegisterBaseObjectForNotification(m_modelProvider.RscViewStatisticModel, UpdateConnectionStatusFromRscViewStatistic);

            RegisterBaseObjectForNotification(m_modelProvider.NetworkConfigurationModel, UpdateValuesFromNetworkConfigurationModel);

            RegisterBaseObjectForNotification(m_modelProvider.RscThirdPartyStatisticModel, UpdateConnectionStatusFromRscThirdPartyStatistic);

            // Called after the built-in registrations, so subclasses can add their own models.
            OnRegisterStartStopModelsForNotification();
        }

        protected virtual void OnRegisterStartStopModelsForNotification()
        { }

        #endregion

        #endregion

        #region Private methods

        #region Keypress feature

        private void StartStopPresenter_KeyDown(object sender, KeyEventArgs e)
        {
            // [PSR_3057] Changed F5 to F21
            if (e.KeyCode == Keys.F21)
            {
                // F21 toggles the test: it stops a running test and otherwise starts one.
                if (m_isTestRunning)
                {
                    InitiateTestStopOperations();
                    return;
                }

                InitiateTestStartOperations();
            }
        }

        #endregion

        private void m_startStopView_StartPressed(object sender, EventArgs e)
        {
            InitiateTestStartOperations();
        }

        private void m_startStopView_StopPressed(object sender, EventArgs e)
        {
            InitiateTestStopOperations();
        }

        /// <summary>
        /// The view is disabled only when neither start nor stop is editable. Example: start not
        /// editable but stop editable leaves the view enabled.
        /// </summary>
        private void UpdateStartButtonEnableState()
        {
            // if start and stop buttons are both unavailable, disable the view
            if (!m_startStateAvailable && !m_stopStateAvailable)
            {
                View.Enabled = false;
                return;
            }

            View.Enabled = true;
        }

        private void UpdateViewFromTestInjectionModel(IBaseObject baseObject)
        {
            var testInjection = baseObject as ITestInjection;
            Guard.ThrowIfParamNull(testInjection, "testInjection");

            // Only ObjectStateEditable counts as available. Every other state makes start, or stop
            // below, unavailable.
            EObjectState startStatus = testInjection.GetMemberState("StartEvent");
            if (startStatus == EObjectState.ObjectStateEditable)
            {
                m_startStateAvailable = true;
            }
            else
            {
                m_startStateAvailable = false;
            }

            EObjectState stopStatus = testInjection.GetMemberState("StopEvent");
            if (stopStatus == EObjectState.ObjectStateEditable)
            {
                m_stopStateAvailable = true;
            }
            else
            {
                m_stopStateAvailable = false;
            }

            UpdateStartButtonEnableState();

            // For a different tool selection, only the view's enabled state is updated and the
            // button state is left alone.
            if (testInjection.ToolSelection != m_modelProvider.ToolSelection)
            {
                return;
            }

            var stopEventState = testInjection.GetMemberState("StopEvent");
            // Only read-only and editable are handled. Read-only is treated as "test stopped";
            // any other state leaves the button alone.
            if (stopEventState == EObjectState.ObjectStateReadOnly || stopEventState == EObjectState.ObjectStateEditable)
            {
                // An editable StopEvent means a test is running, so the button offers Stop. A
                // read-only StopEvent means the button offers Start.
                var isTestRunning = stopEventState.Equals(EObjectState.ObjectStateEditable);
                var newState = isTestRunning ? StartButtonState.Stop : StartButtonState.Start;
                if (m_testStarted != isTestRunning)
                {
                    if (!isTestRunning)
                    {
                        // A stop transition is applied only while start is editable. Otherwise
                        // m_testStarted stays true and a later update retries.
                        if (m_startStateAvailable)
                        {
                            View.State = newState;
                            m_testStarted = false;
                            // Example: the stop wait message is open and nothing is pending yet.
                            // OnTestStopped is deferred until the stop path finishes. In every
                            // other case it runs at once.
                            if (m_waitMessageOpen && !m_showReportReminderIsWaiting)
                            {
                                m_showReportReminderIsWaiting = true;
                            }
                            else
                            {
                                OnTestStopped();
                            }
                        }
                    }
                    else
                    {
                        View.State = newState;
                        m_testStarted = true;
                    }
                }

                // With both DTS and remote status on, the button is set again even without a
                // transition. This includes the case where start is not editable.
                if (DTSStatus && RemoteStatus)
                {
                    View.State = newState;
                }
            }
        }

        private void UpdateConnectionStatusFromRscViewStatistic(IBaseObject baseobject)
        {
            var rscViewStatistic = baseobject as IRscViewStatistic;
            Guard.ThrowIfParamNull(rscViewStatistic, "rscViewStatistic");
            // Each of these handlers only caches its value, and throws if it receives an object of
            // the wrong type.
            m_connectionStatus = rscViewStatistic.ConnectionStatus;
        }

        private void UpdateConnectionStatusFromRscThirdPartyStatistic(IBaseObject baseobject)
        {
            var rscViewStatistic = baseobject as IRscThirdPartyStatistic;
            Guard.ThrowIfParamNull(rscViewStatistic, "rscViewStatistic");
            m_connectionStatusThirdParty = rscViewStatistic.ThirdPartyConnectionStatus;
        }

        private void UpdateDtsAndRemoteStatusFromRscViewConfiguration(IBaseObject baseobject)
        {
            var rscViewConfiguration = baseobject as IRscViewConfiguration;
            Guard.ThrowIfParamNull(rscViewConfiguration, "rscViewConfiguration");
            DTSStatus = rscViewConfiguration.DTSStatus;
            RemoteStatus = rscViewConfiguration.RemoteStatus;
        }

        private void UpdateValuesFromNetworkConfigurationModel(IBaseObject baseobject)
        {
            var networkConfiguration = baseobject as INetworkConfiguration;

            Guard.ThrowIfParamNull(networkConfiguration, "networkConfiguration");

            DHCPStatus = networkConfiguration.DHCPStatus;
            IpVersion = networkConfiguration.IpVersion;
            // The edit states of IpAddress and SubnetMask feed CheckDhcpStatus, together with the
            // DHCP status and the IP version.
            IpAddressState = networkConfiguration.GetMemberState("IpAddress");
            SubnetmaskState = networkConfiguration.GetMemberState("SubnetMask");

        }

        private void InitiateTestStartOperations()
        {
            // Clearing this marks any following stop as not requested through this presenter,
            // which affects EndTestStop.
            m_initiateStop = false;
            // Example: the hook returns true but RunningStatus is already true. Nothing happens,
            // with no indicator and no EndTestStart.
            if (OnStartPressed() && !m_modelProvider.TestInjectionModel.RunningStatus)
            {
                string pleaseWaitMessage = Globalization.GetString(LanguageApplicationFramework.ID, "Test.Start.PleaseWait");

                // The indicator is disposed when the using block exits, which is after
                // EndTestStart has run in the finally block.
                using (IUIActivityIndicator activityIndicator = DefaultUIActivityIndicator.ScopeIndication(pleaseWaitMessage, m_mainForm))
                {
                    try
                    {
                        Trace.WriteLine(@"**********InitiateTestStartOperations : BeginTestStart");
                        BeginTestStart();
                        // RunningStatus and m_isTestRunning are set only while StartEvent is
                        // editable. Otherwise F21 keeps offering start.
                        if (m_startStateAvailable)
                        {
                            m_modelProvider.TestInjectionModel.RunningStatus = true;
                            m_isTestRunning = true;
                        }

                    }
                    catch (Exception)
                    {
                        // Any exception from BeginTestStart or from setting the model shows an
                        // error box. EndTestStart still runs afterward.
                        string errorMessage = Globalization.GetString(LanguageApplicationFramework.ID, "Test.Start.Error");
                        string errorTitle = Globalization.GetString(LanguageApplicationFramework.ID, "Test.Stop.ErrorTitle");
                        RalsanexMsg.ShowWithKeypadNavigation(errorMessage, errorTitle, RalsanexMsgButtons.OK, RalsanexMsgIcon.Error);
                        m_initiateStop = false;
                    }
                    finally
                    {
                        Trace.WriteLine(@"**********InitiateTestStartOperations : finally : EndTestStart");
                        EndTestStart();
                    }
                }
            }
        }


        private void InitiateTestStopOperations()
        {
            m_initiateStop = true;
            // Runs only when the hook agrees and the model reports the test as running.
            if (OnStopPressed() && m_modelProvider.TestInjectionModel.RunningStatus)
            {

                try
                {
                    // This opens the wait indicator, which outlives this method and is closed only
                    // by EndTestStop or CloseWaitMessageBox.
                    BeginTestStop();

                    if (m_stopStateAvailable)
                    {
                        m_modelProvider.TestInjectionModel.RunningStatus = false;
                        m_isTestRunning = false;
                    }

                }
                catch (Exception)
                {
                    string errorMessage = Globalization.GetString(LanguageApplicationFramework.ID, "Test.Stop.Error");
                    string errorTitle = Globalization.GetString(LanguageApplicationFramework.ID, "Test.Stop.ErrorTitle");
                    RalsanexMsg.ShowWithKeypadNavigation(errorMessage, errorTitle, RalsanexMsgButtons.OK, RalsanexMsgIcon.Error);

                }
                finally
                {
                    // Clearing the flag before processing the pending call lets later model
                    // updates call OnTestStopped directly again.
                    m_waitMessageOpen = false;
                    ProcessPendingOnTestStopped();
                }

            }
        }

        /// <summary>
        /// Runs an OnTestStopped call that was deferred while the stop wait message was open, and
        /// otherwise does nothing.
        /// </summary>
        private void ProcessPendingOnTestStopped()
        {
            if (!m_showReportReminderIsWaiting)
            {
                return;
            }

            try
            {
                OnTestStopped();
            }
            finally
            {
                // The flag is cleared even if OnTestStopped throws, so a deferred call never
                // repeats.
                m_showReportReminderIsWaiting = false;
            }
        }

        private void ShowWaitMessageBox(string waitMessage)
        {
            // A second call while an indicator is open keeps the first one, and its message,
            // unchanged.
            if (m_startWaitMessage == null)
            {
                m_startWaitMessage = DefaultUIActivityIndicator.ScopeIndication(waitMessage, m_mainForm);
            }
        }

        private void CloseWaitMessageBox()
        {
            if (m_startWaitMessage != null)
            {
                m_startWaitMessage.Dispose();
                m_startWaitMessage = null;
            }
        }

        #endregion

        #region Support Platform Specific Start/Stop Activities for User Interface

        /// <summary>
        /// Both press hooks return true by default. Returning false cancels the operation before
        /// any model change.
        /// </summary>
        protected virtual bool OnStartPressed()
        { return true; }

        protected virtual bool OnStopPressed()
        { return true; }

        protected virtual void OnTestStopped()
        { }

        protected virtual void BeginTestStart()
        {
            // Application.DoEvents processes pending window messages, for example those from
            // loading the view, before the start continues.
            m_viewActivationService.LoadView(m_layoutParam.StartedViewIDToShow);
            Trace.WriteLine(@"*********BeginTestStart : Begin Application.DoEvents() ");
            System.Windows.Forms.Application.DoEvents();
            Trace.WriteLine(@"*********ProcessMessages : After Application.DoEvents() ");
        }


        protected virtual void EndTestStart()
        { }

        protected void BeginTestStop()
        {
            m_waitMessageOpen = true;
            string pleaseWaitMessage = Globalization.GetString(LanguageApplicationFramework.ID, "Test.Stop.PleaseWait");
            ShowWaitMessageBox(pleaseWaitMessage);
        }

        protected void EndTestStop()
        {
            // The started view is reloaded only when the stop did not come through this presenter
            // and the view is not already loaded.
            if (!m_initiateStop && !m_viewActivationService.IsViewLoaded(m_layoutParam.StartedViewIDToShow))
            {
                m_viewActivationService.LoadView(m_layoutParam.StartedViewIDToShow);
            }
            m_isTestRunning = false;
            CloseWaitMessageBox();
        }

        #endregion

        #region Shared with iRCS

        /// <summary>
        /// Finishes the stop and closes the wait indicator before the reminder hook runs. The
        /// second close does nothing once EndTestStop has cleared the indicator.
        /// </summary>
        protected void RequestShowReminder()
        {
            EndTestStop();
            CloseWaitMessageBox();
            OnShowReportReminder();
        }

        protected virtual void OnShowReportReminder()
        { }

        #endregion

        #region Dhcp Status

        /// <summary>
        /// Returns false only when the user declines. Example: IPv4 with DHCP on, and both IP
        /// address and subnet mask unapplicable: the button is turned off and the user is asked.
        /// Answering Yes turns DHCP off in the model and returns true. Every other combination
        /// returns true without a prompt.
        /// </summary>
        protected bool CheckDhcpStatus()
        {
            // Both strings are fetched on every call, including the calls that return true without
            // showing a prompt.
            string message = Globalization.GetString(LanguageApplicationFramework.ID, "DHCP.WARNING.Msg");
            string title = Globalization.GetString(LanguageApplicationFramework.ID, "DHCP.WARNING.Title");

            if(IpVersion == EIpVersion.IpVersionV4)
            {
                if(DHCPStatus)
                {
                    if(IpAddressState == EObjectState.ObjectStateUnapplicable && SubnetmaskState == EObjectState.ObjectStateUnapplicable)
                    {
                        //The test wont be started if ipaddress is not available 
                        View.State = StartButtonState.Start;
                        // The prompt blocks until the user answers. Only Yes changes the model.
                        var result = RalsanexMsg.ShowWithKeypadNavigation(message, title, RalsanexMsgButtons.YesNo, RalsanexMsgIcon.None);
                        if (result == RalsanexMsgResult.Yes)
                        {
                            m_modelProvider.NetworkConfigurationModel.DHCPStatus = false;
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            else
                return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// These four values are cached by UpdateValuesFromNetworkConfigurationModel and read only
        /// by CheckDhcpStatus.
        /// </summary>
        private EIpVersion IpVersion { get; set; }
        private bool DHCPStatus { get; set; }
        private EObjectState IpAddressState { get; set; }
        private EObjectState SubnetmaskState { get; set;}

        protected bool ConnectionStatus
        {
            // True when either connection is up. Example: the view connection is down and the
            // third-party connection is up, which gives true.
            get { return m_connectionStatus || m_connectionStatusThirdParty; }
        }

        /// <summary>
        /// RemoteStatus and DTSStatus are cached from RscViewConfiguration and checked together
        /// when the button state is set.
        /// </summary>
        protected bool RemoteStatus { get; private set; }

        protected bool DTSStatus { get; private set; }

        /// <summary>
        /// Stored for subclasses. This class does not use it itself.
        /// </summary>
        protected IReportService ReportService { get; private set; }

        /// <summary>
        /// Assigned once in the constructor. The base class also receives the same view.
        /// </summary>
        protected IStartStopView View { get; private set; }

        #endregion
    }
}
