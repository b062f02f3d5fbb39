/*
 * Watches Windows power events, drives the protocol instrument through suspend and resume, and
 * lets other code hold off sleep during critical work. Activate starts a thread whose hidden
 * window answers suspend queries, and it refuses them while the critical-operation count is above
 * zero. ConnectModel then hooks the instrument's state changes and creates a PowerNotification
 * that calls PowerEventTarget. A suspend stops any acquisition and suspends the instrument, while
 * a resume runs on a separate MTA thread and marshals UI work to the main form. Instrument state
 * transitions open and close a modal resume-wait dialog, and an Error state shows a message and
 * ends the process. The expected order is Activate, ConnectModel, then DisconnectModel and
 * Deactivate.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.NetBlazer8xx.Datacom.Properties;
using EInstrumentState = Ralsanex.Protocol.Instrument.Interop.EInstrumentState;
using EInstrumentLastError = Ralsanex.Protocol.Instrument.Interop.EInstrumentLastError;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// State is touched from the power notification callback, the resume worker thread, the
    /// listener window's pump thread and the main form's UI thread. m_lastInstrumentState is shared
    /// by the state-change handler and the suspend and resume paths. An Error value in it is what
    /// makes PerformActionOnSuspendResumeOperation shut the application down.
    /// </summary>
    public class SuspendResumeMonitor : ISuspendResumeMonitor, Client.Framework.Types.IActivable, IDisposable, ISuspendResumeOperationService, ICriticalOperationManager
    {
        #region Fields
        private readonly IMainFormService m_mainFormService;
        private Instrument.ProtocolInstrument m_instrument = null;
        private IProtocolInstrumentManager m_instrumentManager = null;
        private PowerNotification m_powerNotification;
        /// <summary>
        /// Guards m_criticalOperationRefCount and m_isCriticalOperationInProgress, so starts and
        /// stops coming from different threads pair up.
        /// </summary>
        private readonly object m_refLock = new object();
        /// <summary>
        /// Set once a suspend has been handled, and cleared on the UI thread only after a resume
        /// has finished. Resume events that arrive while it is false are ignored.
        /// </summary>
        private bool m_isPlatformSuspended;
        private EventHandler m_resumeOperationStarted;
        private EventHandler m_resumeOperationCompleted;
        private EventHandler m_suspendOperationStarted;
        private EventHandler m_suspendOperationCompleted;
        private bool m_isCriticalOperationInProgress;
        /// <summary>
        /// Nesting count of StartCriticalOperation calls. The execution state is changed only when
        /// the count moves from 0 to 1 or from 1 to 0.
        /// </summary>
        private uint m_criticalOperationRefCount = 0;
        /// <summary>
        /// Previous instrument state, seeded in ConnectModel and used to filter which transitions
        /// reach the UI. The suspend and resume paths also force it to Error when the instrument
        /// call throws.
        /// </summary>
        private EInstrumentState m_lastInstrumentState;
        /// <summary>
        /// Kept so that state-change events arriving later can be given the power status that
        /// started the operation.
        /// </summary>
        private PowerBroadcastStatus m_lastPowerBroadcastStatus;
        /// <summary>
        /// Non-null only while the modal resume-wait dialog exists; null means a new one may be
        /// shown.
        /// </summary>
        private WaitProgressMessageBoxForm m_startResumeWaitMessage;
        private HiddenSuspendResumeListnerWindow m_suspendResumeListner = null;
        /// <summary>
        /// Signaled once the listener window has been shown, meaning its message loop is running.
        /// Deactivate waits on it before closing the window.
        /// </summary>
        private readonly ManualResetEvent m_listnerShown = new ManualResetEvent(false);
        #endregion

        #region Constructor
        public SuspendResumeMonitor(IMainFormService mainFormService)
        {
            Guard.ThrowIfParamNull(mainFormService, "mainFormService");

            m_mainFormService = mainFormService;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Callback handed to PowerNotification. It records the status, then routes Suspend and
        /// ResumeAutomatic; any other status is only recorded. It returns true in every case.
        /// </summary>
        private bool PowerEventTarget(PowerBroadcastStatus status)
        {
            m_lastPowerBroadcastStatus = status;

            switch (status)
            {
                case PowerBroadcastStatus.Suspend:
                    SuspendOperation(status);
                    break;
                // ProtocolInstrumentResume opens a critical operation on the resume thread to keep
                // the system awake while it runs, and closes it in its finally block.
                case PowerBroadcastStatus.ResumeAutomatic:
                    ResumeOperation(status);
                    break;
                default:
                    break;
            }

            return true;
        }

        private void SuspendOperation(PowerBroadcastStatus powerStatus)
        {
            try
            {
                // A suspend is refused when one was already accepted or when the instrument
                // already reports Suspended. The stored last state only decides which reason is
                // traced.
                EInstrumentState instrumentState = m_instrument.InstrumentState;
                // Here we suspend protocolInstrument if it is not already suspended.
                if ((m_isPlatformSuspended) || (instrumentState == EInstrumentState.Suspended))
                {
                    if (m_lastInstrumentState == EInstrumentState.Error)
                    {
                        Trace.WriteLine("~~~~~~~~~~~~~~~~~ SuspendResumeListner : PowerEvent of Suspend: Refused (cause Resume not completed properly).");
                    }
                    else
                    {
                        Trace.WriteLine("~~~~~~~~~~~~~~~~~ SuspendResumeListner : PowerEvent of Suspend: Refused (cause Suspend Already Occurred).");
                    }
                    return;
                }

                Trace.WriteLine("~~~~~~~~~~~~~~~~~ SuspendResumeListner : PowerEvent of Suspend: Accepted. ~~~~~~~~~~~~~~~~~");
                OnSuspendOperationStarted(EventArgs.Empty);

                ProtocolInstrumentSuspend();
                // Invoke waits for the UI thread, so if the suspend failed, the Error branch
                // (message box and process exit) runs before this returns. With powerStatus
                // Suspend, a Suspended state opens no dialog.
                GetMainForm().Invoke(new MethodInvoker(delegate { PerformActionOnSuspendResumeOperation(m_lastInstrumentState, powerStatus); }));
            }
            finally
            {
                // If the platform is already suspended -> ignore.
                if (!m_isPlatformSuspended)
                {
                    // This also runs on the refused path. If only the instrument was already
                    // Suspended, the flag is set and Completed is raised without a matching
                    // Started.
                    m_isPlatformSuspended = true;
                    OnSuspendOperationCompleted(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Ignores a resume that had no matching accepted suspend. ProtocolInstrumentResume takes
        /// and releases the critical operation on its own thread, but only when m_instrument is
        /// set.
        /// </summary>
        private void ResumeOperation(PowerBroadcastStatus powerStatus)
        {
            if (!m_isPlatformSuspended)
            {
                return;
            }
            Trace.WriteLine("~~~~~~~~~~~~~~~~~ SuspendResumeListner : PowerEvent of Resume: Accepted. ~~~~~~~~~~~~~~~~~");

            OnResumeOperationStarted(EventArgs.Empty);
            // The wait cursor is put back in ProtocolInstrumentResume, but only when the resume
            // did not end in Error.
            GetMainForm().Cursor = Cursors.WaitCursor;

            // Performing an Action when protocolInstrument is resuming or waitingForCompleteResume
            MethodInvoker performAction = delegate { PerformActionOnSuspendResumeOperation(m_lastInstrumentState, powerStatus); };
            // BeginInvoke is used because, with a last state of Suspended, this opens a modal
            // dialog, and the power callback must not wait for it to close.
            GetMainForm().BeginInvoke(performAction);

            //Here a thread is launched to Resume the ProtocolInstrument.
            // ProtocolInstrument => ApplicationState (MTA)
            Thread protocolInstrumentResumeThread = new Thread(new ParameterizedThreadStart(ProtocolInstrumentResume));
            protocolInstrumentResumeThread.Name = "Resume application Thread";
            protocolInstrumentResumeThread.SetApartmentState(ApartmentState.MTA);
            // powerStatus is boxed into the thread argument and cast back in
            // ProtocolInstrumentResume.
            protocolInstrumentResumeThread.Start(powerStatus);
        }

        private void ProtocolInstrumentSuspend()
        {
            if (m_instrument != null)
            {
                try
                {
                    if(m_instrument.InstrumentState == EInstrumentState.Acquire)
                    {
                        // In case we are in the middle of acquisition, we want to complete the call to Stop method before Suspending the Instrument.
                        m_instrument.StopCriticalOperation();
                    }
                    m_instrument.Suspend();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(string.Format("-------- Exception in suspend : {0}", e.Message));

                    // This Error is read right after by SuspendOperation's Invoke, which shows the
                    // error and exits the process. The exception is not rethrown.
                    m_lastInstrumentState = EInstrumentState.Error;
                }
            }
        }

        /// <summary>
        /// Runs on the resume thread. Holding a critical operation around Resume makes the listener
        /// window refuse suspend queries meanwhile. Afterwards, on the UI thread, it clears
        /// m_isPlatformSuspended, runs the UI action for the last state, and then queues
        /// ResumeOperationCompleted. When m_instrument is null nothing runs, so the flag, the
        /// cursor and the Completed event are left as they were.
        /// </summary>
        private void ProtocolInstrumentResume(object powerStatus)
        {
            if (m_instrument != null)
            {
                ((ICriticalOperationManager)this).StartCriticalOperation();
                try
                {
                    m_instrument.Resume();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(string.Format("-------- Exception in resume : {0}", e.Message));

                    m_lastInstrumentState = EInstrumentState.Error;
                }
                finally
                {
                    ((ICriticalOperationManager)this).StopCriticalOperation();
                    MethodInvoker performAction = delegate
                    {
                        // Only the first completion clears the flag and runs the action; any later
                        // one finds the flag false and does nothing.
                        if (m_isPlatformSuspended)
                        {
                            m_isPlatformSuspended = false;
                            if (m_lastInstrumentState != EInstrumentState.Error)
                            {
                                GetMainForm().Cursor = Cursors.Default;
                            }
                            // If the last state is still Suspended, this can open the wait dialog,
                            // and Invoke then keeps this thread waiting until that dialog is
                            // closed.
                            PerformActionOnSuspendResumeOperation(m_lastInstrumentState, (PowerBroadcastStatus)powerStatus);
                        }
                    };
                    GetMainForm().Invoke(performAction);
                }
                MethodInvoker performAction2 = delegate { OnResumeOperationCompleted(EventArgs.Empty); };
                // Queued so that Completed is raised on the UI thread without this thread waiting
                // for it.
                GetMainForm().BeginInvoke(performAction2);
            }
        }

        /// <summary>
        /// Runs on whichever thread raises the instrument event. Only three transitions reach the
        /// UI: WaitingForInputValue to Suspended, Suspended to WaitingForInputValue, and Suspended
        /// to Error.
        /// </summary>
        private void InstrumentInitializer_InstrumentEvStateChanged(object sender, InstrumentEvStateChangedEventArgs e)
        {
            // Ensure that the code executed synchronously and not concurrently because of the temporary action that
            // should be taken on the Graphical user interface for informing the user about the state of the application.
            lock (this)
            {
                // Here it is important to look at the last state of the protocol instrument
                // because we can't mix a suspendOrResume waiting state with a suspendOrResume done state.
                // We should take in charge only the state that really exist because they were launched by suspendOrResume operation.
                if (((e.InstrumentState == EInstrumentState.Suspended)
                    && (m_lastInstrumentState == EInstrumentState.WaitingForInputValue))
                || ((e.InstrumentState == EInstrumentState.WaitingForInputValue)
                    && (m_lastInstrumentState == EInstrumentState.Suspended))
                || ((e.InstrumentState == EInstrumentState.Error)
                    && (m_lastInstrumentState == EInstrumentState.Suspended)))
                {
                    EInstrumentState state = e.InstrumentState;
                    Trace.WriteLine(string.Format("~~~~~~~~~~~~~~~~~ SuspendResumeListner : Instrument StateChanged to : {0}. ~~~~~~~~~~~~~~~~~", state));

                    MethodInvoker performAction = delegate { PerformActionOnSuspendResumeOperation(state, m_lastPowerBroadcastStatus); };
                    // Invoke runs the action on the UI thread and waits for it while the lock is
                    // held.
                    GetMainForm().Invoke(performAction);
                }

                // Recorded for every event, whether or not it passed the filter. For example,
                // Acquire to Suspended triggers nothing but stores Suspended, so a following
                // WaitingForInputValue event passes and closes the wait dialog.
                m_lastInstrumentState = e.InstrumentState;
            }
        }

        /// <summary>
        /// Maps an instrument state to UI work. Suspended opens a modal marquee wait dialog, unless
        /// the trigger was a suspend or a dialog is already open. WaitingForInputValue disposes the
        /// dialog. Error disposes it, shows a module error, disposes the instrument manager and
        /// ends the process. Any other state does nothing. Every caller reaches it through Invoke
        /// or BeginInvoke on the main form.
        /// </summary>
        private void PerformActionOnSuspendResumeOperation(EInstrumentState state, PowerBroadcastStatus powerStatus)
        {
            if (state == EInstrumentState.Suspended)
            {
                // If we are in the middle of a resume operation performed by Windows
                // So we should display a waiting message "Resume" pending termination from the instrument.
                if ((m_startResumeWaitMessage == null) && (powerStatus != PowerBroadcastStatus.Suspend))
                {
                    String message = LanguageDesign.Design_Presentation_Message_Resuming;
                    m_startResumeWaitMessage = new WaitProgressMessageBoxForm(message, 0, 100, 0);
                    m_startResumeWaitMessage.MarqueeAnimationSpeed = 50;
                    m_startResumeWaitMessage.Style = ProgressBarStyle.Marquee;
                    // ShowDialog blocks this call until the dialog is disposed by the
                    // WaitingForInputValue or Error branch of a later call.
                    m_startResumeWaitMessage.ShowDialog(GetMainForm());
                }
            }
            else if (state == EInstrumentState.WaitingForInputValue)
            {
                // close the waiting "Resume" message
                if (m_startResumeWaitMessage != null)
                {
                    m_startResumeWaitMessage.Dispose();
                    m_startResumeWaitMessage = null;
                }
            }
            else if (state == EInstrumentState.Error)
            {
                if (m_startResumeWaitMessage != null)
                {
                    m_startResumeWaitMessage.Dispose();
                    m_startResumeWaitMessage = null;
                }

                if (m_instrument != null)
                {
                    // A ModuleChanged last error gets its own text; any other error reports the
                    // module as defective.
                    String messageBoxText = ((m_instrument.InstrumentLastError == EInstrumentLastError.ModuleChanged)
                        ? Resources.Presentation_ModuleChangedError
                        : Resources.Presentation_Message_ModuleDefectiveError);
                    String messageBoxCaption = Resources.Design_Common_Error;
                    MessageBox.ShowWithKeypadNavigation(messageBoxText, messageBoxCaption, messageBoxText, MessageBoxButtons.OK, MessageBoxIcon.Error, GetMainForm());
                }

                if (m_instrumentManager != null)
                {
                    ((IDisposable)m_instrumentManager).Dispose();
                }
                // Exit code 1 ends every thread, so nothing runs after an Error state.
                Environment.Exit(1);
            }
        }

        private Form GetMainForm()
        {
            return m_mainFormService.GetMainForm();
        }
        #endregion

        #region Delegate call Methods
        private void OnResumeOperationStarted(EventArgs e)
        {
            if (m_resumeOperationStarted != null)
            {
                m_resumeOperationStarted(this, e);
            }
        }

        private void OnResumeOperationCompleted(EventArgs e)
        {
            if (m_resumeOperationCompleted != null)
            {
                m_resumeOperationCompleted(this, e);
            }
        }
        private void OnSuspendOperationStarted(EventArgs e)
        {
            if (m_suspendOperationStarted != null)
            {
                m_suspendOperationStarted(this, e);
            }
        }

        private void OnSuspendOperationCompleted(EventArgs e)
        {
            if (m_suspendOperationCompleted != null)
            {
                m_suspendOperationCompleted(this, e);
            }
        }
        #endregion

        #region Threading
        /// <summary>
        /// Body of the pump thread started by Activate. ShowDialog gives the hidden window its own
        /// message loop, which is how power broadcast queries reach WndProc. It returns only after
        /// Deactivate closes the window, then disposes the window and clears the field.
        /// </summary>
        private void RunMessagePump()
        {
            Trace.WriteLine("Starting SuspendResumeMonitor Message Pump");
            m_suspendResumeListner = new HiddenSuspendResumeListnerWindow(this);
            m_suspendResumeListner.Shown += delegate { m_listnerShown.Set(); };
            m_suspendResumeListner.ShowDialog();
            m_suspendResumeListner.Dispose();
            m_suspendResumeListner = null;
            Trace.WriteLine("SuspendResumeMonitor Message Pump Stopped");
        }
        #endregion

        #region SuspendResumeOperationService Members
        /// <summary>
        /// The explicit interface events are stored in private delegates so the On methods can
        /// raise them. Dispose clears only the resume ones.
        /// </summary>
        event EventHandler ISuspendResumeOperationService.ResumeOperationStarted
        {
            add { m_resumeOperationStarted += value; }
            remove { m_resumeOperationStarted -= value; }
        }

        event EventHandler ISuspendResumeOperationService.ResumeOperationCompleted
        {
            add { m_resumeOperationCompleted += value; }
            remove { m_resumeOperationCompleted -= value; }
        }

        event EventHandler ISuspendResumeOperationService.SuspendOperationStarted
        {
            add { m_suspendOperationStarted += value; }
            remove { m_suspendOperationStarted -= value; }
        }

        event EventHandler ISuspendResumeOperationService.SuspendOperationCompleted
        {
            add { m_suspendOperationCompleted += value; }
            remove { m_suspendOperationCompleted -= value; }
        }
        #endregion

        #region CriticalOperationManager members
        /// <summary>
        /// Read without the lock by the listener window's thread. It is true exactly while the
        /// count is above zero.
        /// </summary>
        bool ICriticalOperationManager.IsCriticalOperationInProgress
        {
            get
            {
                return m_isCriticalOperationInProgress;
            }
        }

        /// <summary>
        /// Reference-counted: only the first start sets the flag and asks Windows to keep the
        /// system and display awake. For example, two starts give a count of 2; one stop leaves 1
        /// and the flag stays true.
        /// </summary>
        void ICriticalOperationManager.StartCriticalOperation()
        {
            lock (m_refLock)
            {
                m_criticalOperationRefCount++;
                if (m_criticalOperationRefCount == 1)
                {
                    m_isCriticalOperationInProgress = true;
                    // XP or greater
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        SetThreadExecutionState(SuspendResumeMonitor.EXECUTION_STATE.ES_CONTINUOUS
                            | SuspendResumeMonitor.EXECUTION_STATE.ES_DISPLAY_REQUIRED
                            | SuspendResumeMonitor.EXECUTION_STATE.ES_SYSTEM_REQUIRED);
                    }
                }
            }
        }

        /// <summary>
        /// Extra stops at count 0 return early, so the unsigned count cannot wrap. Only the stop
        /// that reaches 0 clears the flag and passes ES_CONTINUOUS alone, which drops the earlier
        /// system and display requirements.
        /// </summary>
        void ICriticalOperationManager.StopCriticalOperation()
        {
            lock (m_refLock)
            {
                if (m_criticalOperationRefCount == 0)
                {
                    return;
                }
                m_criticalOperationRefCount--;
                if (m_criticalOperationRefCount == 0)
                {
                    m_isCriticalOperationInProgress = false;
                    // XP or greater
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        SetThreadExecutionState(SuspendResumeMonitor.EXECUTION_STATE.ES_CONTINUOUS);
                    }
                }
            }
        }

        #endregion CriticalOperationManager

        #region Disposable and Helpers
        /// <summary>
        /// Releases the power notification and drops references. It does not stop the message pump or unsubscribe from the
        /// instrument, and it leaves the suspend events attached.
        /// </summary>
        public void Dispose()
        {
            m_resumeOperationCompleted = null;
            m_resumeOperationStarted = null;
            m_suspendResumeListner = null;
            if (m_powerNotification != null)
            {
                m_powerNotification.Dispose();
            }
            m_powerNotification = null;
            m_instrument = null;
        }

        [Flags]
        private enum EXECUTION_STATE : uint
        {
            // The state being set remains in effect until the next call
            ES_CONTINUOUS = 0x80000000,
            // Forces the display to be on by resetting the display idle timer.
            ES_DISPLAY_REQUIRED = 0x00000002,
            // Forces the system to be in the working state by resetting the system idle timer. 
            ES_SYSTEM_REQUIRED = 0x00000001
        }

        // Import SetThreadExecutionState Win32 API and necessary flags
        [DllImport("Kernel32.DLL", SetLastError = true)]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE state);
        #endregion

        #region HiddenSuspendResumeListnerWindow
        /// <summary>
        /// Borderless, captionless, zero-size window kept out of the taskbar. It exists only to
        /// receive power broadcasts on the pump thread and to refuse suspend or standby queries.
        /// </summary>
        private sealed class HiddenSuspendResumeListnerWindow : Form
        {
            [Flags]
            private enum WindowStyles : int
            {
                WS_EX_TOOLWINDOW = 0x00000080,
                WS_CAPTION = 0x00C00000,
            }

            /// <summary>
            /// Put into the message result to refuse a suspend or standby query.
            /// </summary>
            private const int BROADCAST_QUERY_DENY = 0x424D5144;
            private const int WM_POWERBROADCAST = 536;
            /// <summary>
            /// These two wParam values are the only ones this window answers; every other power
            /// event keeps the default result.
            /// </summary>
            private const int PBT_APMQUERYSUSPEND = 0;
            private const int PBT_APMQUERYSTANDBY = 1;
            private readonly ICriticalOperationManager m_criticalOperationManager;

            public HiddenSuspendResumeListnerWindow(ICriticalOperationManager criticalOperationManager)
            {
                Guard.ThrowIfParamNull(criticalOperationManager, "criticalOperationManager");

                m_criticalOperationManager = criticalOperationManager;
                InitializeComponent();
            }

            #region Constructor and Parameter Framework
            /// <summary>
            /// The style bits are changed before the handle is created, so the window never gets a
            /// caption.
            /// </summary>
            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    // turn off WS_CAPTION
                    cp.Style &= ~(int)WindowStyles.WS_CAPTION;
                    // make a Tool Window, so it doesn't show up in the taskbar under Win9x
                    cp.ExStyle |= (int)WindowStyles.WS_EX_TOOLWINDOW;
                    return cp;
                }
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                // Zero size at -1,-1 keeps the window out of sight once it has loaded.
                Size = new System.Drawing.Size(0, 0);
                Location = new System.Drawing.Point(-1, -1);
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);

                // Only a maximize is undone, by restoring Normal and shrinking the window back to
                // zero size.
                if (WindowState != FormWindowState.Maximized)
                {
                    return;
                }

                WindowState = FormWindowState.Normal;
                Size = new System.Drawing.Size(0, 0);
                Location = new System.Drawing.Point(-1, -1);
            }
            #endregion

            protected override void WndProc(ref Message m)
            {
                int status;
                // The default handler runs first, so the deny result set below replaces whatever
                // it wrote.
                base.WndProc(ref m);

                if (m.Msg != WM_POWERBROADCAST)
                {
                    return;
                }

                status = m.WParam.ToInt32();
                switch (status)
                {
                    case PBT_APMQUERYSUSPEND:
                    case PBT_APMQUERYSTANDBY:
                        {
                            // A critical operation in progress always denies. Otherwise the query
                            // is denied when bit 0 of LParam is clear, and accepted with the
                            // default result when it is set.
                            if (m_criticalOperationManager.IsCriticalOperationInProgress == true)
                            {
                                m.Result = new IntPtr(BROADCAST_QUERY_DENY);
                                Trace.WriteLine("~~~~~~~~~~~~~~~~~ SuspendResumeListner : PowerEvent of QuerySuspend: Refused (cause CriticalOperationInProgress). ~~~~~~~~~~~~~~~~~");
                            }
                            else if ((m.LParam.ToInt32() & 1) == 0)
                            {
                                m.Result = new IntPtr(BROADCAST_QUERY_DENY);
                                Trace.WriteLine("~~~~~~~~~~~~~~~~~ SuspendResumeListner : PowerEvent of QuerySuspend: Refused (cause query from PowerSchemes.). ~~~~~~~~~~~~~~~~~");
                            }
                            else
                            {
                                Trace.WriteLine("~~~~~~~~~~~~~~~~~ SuspendResumeListner : PowerEvent of QuerySuspend: Accepted. ~~~~~~~~~~~~~~~~~");
                            }
                            break;
                        }
                }
            }

            /// <summary>
            /// The Location of 0,0 set here is replaced by -1,-1 in OnLoad.
            /// </summary>
            private void InitializeComponent()
            {
                this.SuspendLayout();
                //
                // HiddenSuspendResumeListnerWindow
                //
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(0, 0);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Name = "HiddenSuspendResumeListnerWindow";
                this.Text = string.Empty;
                this.ShowInTaskbar = false;
                this.Location = new System.Drawing.Point(0, 0);
                this.ShowIcon = false;
                this.TopMost = true;
                this.ControlBox = false;
                this.ResumeLayout(false);
            }
        }
        #endregion

        #region ISuspendResumeMonitor Members

        /// <summary>
        /// Requires Activate first and no existing connection. The instrument's current state seeds
        /// m_lastInstrumentState, so the first state-change event is compared against a real value.
        /// Power notifications are subscribed only after the instrument is set.
        /// </summary>
        void ISuspendResumeMonitor.ConnectModel(IProtocolInstrumentManager instrumentManager)
        {
            Guard.ThrowIfFalse(IsActivated, new Exception("SuspendResumeMonitor should be already activated!"));
            Guard.ThrowIfTrue(IsModelsConnected, new Exception("Model should not be already connected."));
            Guard.ThrowIfParamNull(instrumentManager, "instrumentManager");

            m_instrumentManager = instrumentManager;
            m_instrument = instrumentManager.GetInstrument();
            m_lastInstrumentState = m_instrument.InstrumentState;
            m_instrument.InstrumentEvStateChanged += new InstrumentEvStateChangedEventHandler(InstrumentInitializer_InstrumentEvStateChanged);

            m_powerNotification = new PowerNotification(
                PowerNotificationTypes.Resume | PowerNotificationTypes.Power,
                PowerEventTarget);

            IsModelsConnected = true;
        }

        /// <summary>
        /// Unhooks the instrument and disposes the power notification, but keeps
        /// m_instrumentManager. It throws when no model is connected.
        /// </summary>
        void ISuspendResumeMonitor.DisconnectModel()
        {
            Guard.ThrowIfFalse(IsActivated, new Exception("SuspendResumeMonitor should be already activated!"));
            Guard.ThrowIfFalse(IsModelsConnected, new Exception("Model should not be already Disconnected."));

            if (m_instrument != null)
            {
                m_instrument.InstrumentEvStateChanged -= new InstrumentEvStateChangedEventHandler(InstrumentInitializer_InstrumentEvStateChanged);
                m_instrument = null;
            }

            if (m_powerNotification != null)
            {
                m_powerNotification.Dispose();
                m_powerNotification = null;
            }

            IsModelsConnected = false;
        }

        public bool IsModelsConnected
        {
            get;
            private set;
        }

        #endregion

        #region IActivable Members
        void Client.Framework.Types.IActivable.Activate()
        {
            Guard.ThrowIfTrue(IsActivated, new Exception("SuspendResumeMonitor should not be already activated!"));

            // The event is reset before the thread starts, so Deactivate waits for this
            // activation's window and not for a signal left from an earlier one.
            m_listnerShown.Reset();
            Thread messagePumpThread = new Thread(RunMessagePump);
            messagePumpThread.Name = "SuspendResumeMonitor MessagePump Thread";
            messagePumpThread.Start();

            // Set without waiting for the window to appear; only Deactivate waits for it.
            IsActivated = true;
        }
        void Client.Framework.Types.IActivable.Deactivate()
        {
            Guard.ThrowIfFalse(IsActivated, new Exception("SuspendResumeMonitor should be already activated!"));

            // Waits until the window has been shown, so its message loop runs and takes the close.
            // If the call is already on its thread, nothing is closed and the pump keeps running.
            m_listnerShown.WaitOne();
            // InvokeRequired is true only off the pump thread. The close then runs on the pump
            // thread, which makes ShowDialog in RunMessagePump return.
            if (m_suspendResumeListner != null && m_suspendResumeListner.InvokeRequired)
            {
                m_suspendResumeListner.Invoke(new MethodInvoker(delegate
                {
                    if (m_suspendResumeListner != null)
                    {
                        m_suspendResumeListner.Close();
                    }
                }));
            }

            IsActivated = false;
        }

        bool Client.Framework.Types.IActivable.IsActivated
        {
            get { return IsActivated; }
        }
        #endregion

        /// <summary>
        /// Private backing for IActivable.IsActivated, written only by Activate and Deactivate.
        /// </summary>
        private bool IsActivated
        {
            get;
            set;
        }
    }
}
