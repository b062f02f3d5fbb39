/*
 * Listens for Windows power broadcasts and turns suspend and resume into calls on the protocol
 * instrument, its periodic save service and the suspend/resume manager. The constructor starts a
 * dedicated STA thread that builds a hidden, captionless form and runs its message loop, and that
 * form's WndProc handles WM_POWERBROADCAST. A flags field inside the form tracks how far the
 * current query-suspend, suspend and resume cycle has got, so repeated broadcasts are dropped and
 * a resume after an ignored suspend is skipped. Dispose waits for a ready signal from the pump
 * thread before closing the form on that thread, which ends the loop.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using IPowerManagementSW = Ralsanex.Protocol.Instrument.Framework.BaseApplication.IPowerManagement;
using ISuspendResumeManagerSW = Ralsanex.Protocol.Instrument.Framework.BaseApplication.ISuspendResumeManager;
using IPeriodicSaveServiceSW = Ralsanex.Protocol.Instrument.Framework.BaseApplication.IPeriodicSaveService;
using ITATestCaseHandlerFwk = Ralsanex.Protocol.Instrument.Framework.BaseApplication.ITATestCaseHandlerFwk;
using IProtocolInstrument = Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument.IProtocolInstrument;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Owns the pump thread and the hidden listener; the listener holds all the power-handling
    /// logic and its state, while this outer class only creates and closes it.
    /// </summary>
    internal class PowerManagement : IPowerManagementSW, IDisposable
    {
        #region Constructor and Destructor

        /// <summary>
        /// The same three references are passed on to the listener, which checks them for null
        /// again. The constructor returns without waiting for the window; m_windowReady tells
        /// Dispose when the pump thread has finished setting it up.
        /// </summary>
        public PowerManagement(IWorkContext    workContext,
                               IProtocolInstrument protocolInstrument,
                               ISuspendResumeManagerSW suspendResumeManager)
        {
            Guard.ThrowIfParamNull(workContext,     "workContext");
            Guard.ThrowIfParamNull(protocolInstrument, "protocolInstrument");
            Guard.ThrowIfParamNull(suspendResumeManager, "suspendResumeManager");

            m_workContext       = workContext;
            m_protocolInstrument  = protocolInstrument;
            m_suspendResumeManager = suspendResumeManager;

            // Windows Forms windows need a single-threaded apartment, so the apartment state must
            // be set before Start. The loop on this thread keeps running until Dispose closes the
            // window.
            Thread thread = new Thread(RunMessagePump);
            thread.Name = "PowerManagement MessagePump Thread";
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        #endregion

        #region Destructor Pattern

        public void Dispose()
        {
            // Close must run on the thread that owns the window, so it is marshalled there with
            // Invoke. Dispose first waits until the pump thread has created the window, or made none.
            m_windowReady.WaitOne();
            if ((m_suspendResumeWindowListner != null) && (m_suspendResumeWindowListner.InvokeRequired))
            {
                m_suspendResumeWindowListner.Invoke(new MethodInvoker(delegate { if (m_suspendResumeWindowListner != null) m_suspendResumeWindowListner.Close(); }));
            }

            // Clearing the field here as well as in RunMessagePump means a second Dispose skips
            // the close, and since m_windowReady stays set it does not block either.
            m_suspendResumeWindowListner = null;
        }

        #endregion

        #region Internal Helper Classes

        /// <summary>
        /// A private hidden window to catch the power notification event
        /// </summary>
        private sealed class SuspendResumeHiddenWindowListner : Form
        {
            /// <summary>
            /// Starts in state None, meaning no power event of the current cycle has been seen yet.
            /// </summary>
            public SuspendResumeHiddenWindowListner(IWorkContext workContext, IProtocolInstrument protocolInstrument, ISuspendResumeManagerSW suspendResumeManager)
            {
                Guard.ThrowIfParamNull(workContext, "workContext");
                Guard.ThrowIfParamNull(protocolInstrument, "protocolInstrument");
                Guard.ThrowIfParamNull(suspendResumeManager, "suspendResumeManager");

                m_workContext = workContext;
                m_protocolInstrument = protocolInstrument;
                m_suspendResumeManager = suspendResumeManager;
                m_powerManagementStatus = EPowerManagementStatus.None;

                InitializeComponent();
            }
            #region Specific Win Api Defines

            /// <summary>
            /// Win32 values: the message ID, the PBT_* event codes read from WParam, and the result
            /// that refuses a suspend query.
            /// </summary>
            private const int BROADCAST_QUERY_DENY = 0x424D5144;
            private const int WM_POWERBROADCAST = 0x0218;
            private const int PBT_APMQUERYSUSPEND = 0x0000;
            private const int PBT_APMQUERYSUSPENDFAILED = 0x0002;
            private const int PBT_APMSUSPEND = 0x0004;
            private const int PBT_APMRESUMESUSPEND = 0x0007;

            #endregion

            #region Form Overriden Methods

            /// <summary>
            /// Clearing WS_CAPTION removes the title bar, and WS_EX_TOOLWINDOW keeps the window out
            /// of the taskbar and the Alt+Tab list.
            /// </summary>
            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    cp.Style &= ~((int)WindowStyles.WS_CAPTION);
                    cp.ExStyle |= (int)WindowStyles.WS_EX_TOOLWINDOW;
                    return cp;
                }
            }

            /// <summary>
            /// Once loaded, the form gets a zero size at (-1, -1), so it stays out of sight while
            /// its WndProc still receives broadcasts.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                this.Size = new System.Drawing.Size(0, 0);
                this.Location = new System.Drawing.Point(-1, -1);
            }

            /// <summary>
            /// Undoes any maximise by returning the form to Normal and to the same zero size and
            /// off-screen position; other resizes are left alone.
            /// </summary>
            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);

                if (this.WindowState != FormWindowState.Maximized)
                    return;

                this.WindowState = FormWindowState.Normal;
                this.Size = new System.Drawing.Size(0, 0);
                this.Location = new System.Drawing.Point(-1, -1);
            }

            protected override void WndProc(ref Message m)
            {
                // The base handler runs first; the power branches below then set m.Result, which
                // replaces anything the base set and is the answer returned to Windows.
                base.WndProc(ref m);

                if (m.Msg != WM_POWERBROADCAST)
                    return;

                IntPtr intPtrToCompare = m.WParam;
                
                // A query is refused while the instrument is initializing or when LParam bit 0 is
                // clear. Otherwise QuerySuspendOccur is set and the query is granted by returning
                // 1, even if the instrument is not operational. A second query in the same cycle
                // returns early, leaving the result as the base handler set it.
                if (intPtrToCompare.ToInt32() == PBT_APMQUERYSUSPEND)
                {
                    if ((m_powerManagementStatus & EPowerManagementStatus.QuerySuspendOccur) != 0)
                    {
                        Trace.WriteLine("CSharp Instrument: PowerEvent of QuerySuspend: QuerySuspend Already Occured.");
                        return;
                    }
                    if (m_protocolInstrument.State == State.Initializing)
                    {
                        Trace.WriteLine("CSharp Instrument: PowerEvent of QuerySuspend: Refused (cause InitializeInProgress).");
                        // Resetting to None ends the cycle, so a later query is handled afresh
                        // rather than as a repeat.
                        m_powerManagementStatus = EPowerManagementStatus.None;
                        m.Result = new IntPtr(BROADCAST_QUERY_DENY);
                        return;
                    }
                    if ((m.LParam.ToInt32() & 1) == 0)
                    {
                        Trace.WriteLine("CSharp Instrument: PowerEvent of QuerySuspend: Refused (cause query from Power Schemes).");
                        m_powerManagementStatus = EPowerManagementStatus.None;
                        m.Result = new IntPtr(BROADCAST_QUERY_DENY);
                        return;
                    }

                    m_powerManagementStatus |= EPowerManagementStatus.QuerySuspendOccur;
                    if (m_protocolInstrument.State == State.Operational)
                        Trace.WriteLine("CSharp Instrument: PowerEvent of QuerySuspend: Accepted.");
                    else
                        Trace.WriteLine("CSharp Instrument: PowerEvent of QuerySuspend: QuerySuspend Ignored (cause: Instrument Not Ready).");
                    m.Result = new IntPtr(1);
                    return;

                }
                else if (intPtrToCompare.ToInt32() == PBT_APMQUERYSUSPENDFAILED)
                {
                    // A failed query abandons the cycle, so the next query is not treated as a
                    // duplicate.
                    m_powerManagementStatus = EPowerManagementStatus.None;
                    Trace.WriteLine("CSharp Instrument: PowerEvent of QuerySuspendFailed.");
                    return;
                }
                else if (intPtrToCompare.ToInt32() == PBT_APMSUSPEND)
                {
                    // Whether a query came first decides manual versus critical. Example: an
                    // accepted query gives status 0x01, then suspend makes it 0x03 and logs a
                    // manual suspend; a suspend with no query gives 0x02, is critical, and sets
                    // m_exitFromCriticalPower so ResumeCompleted later tries to restore the test.
                    if ((m_powerManagementStatus & EPowerManagementStatus.SuspendOccur) != 0)
                    {
                        Trace.WriteLine("CSharp Instrument: PowerEvent of Suspend: Suspend Already Occured.");
                        return;
                    }

                    m_powerManagementStatus |= EPowerManagementStatus.SuspendOccur;
                    if (m_protocolInstrument.State == State.Operational)
                    {
                        if ((m_powerManagementStatus & EPowerManagementStatus.QuerySuspendOccur) == EPowerManagementStatus.QuerySuspendOccur)
                        {
                            Trace.WriteLine("CSharp Instrument: PowerEvent of Suspend: Manual Suspend.");
                        }
                        else
                        {
                            Trace.WriteLine("CSharp Instrument: PowerEvent of Suspend: Critical Suspend.");
                            m_exitFromCriticalPower = true;
                        }
                        
                        // The periodic save suspend and the instrument suspend are called in order
                        // between BeginSuspendTest and EndSuspendTest, all inside WndProc before
                        // it returns.
                        m_suspendResumeManager.BeginSuspendTest();
                        m_workContext.Services.GetService<IPeriodicSaveServiceSW>().Suspend();
                        ((ProtocolInstrument)m_protocolInstrument).Suspend(m_exitFromCriticalPower);
                        m_suspendResumeManager.EndSuspendTest();
                    }
                    else
                    {
                        Trace.WriteLine("CSharp Instrument: PowerEvent of Suspend: Suspend Ignored (cause: Instrument Not Ready).");
                        // With IgnoreResume set, the next resume broadcast skips the instrument;
                        // for example, a query then a suspend while not operational leaves 0x07.
                        m_powerManagementStatus |= EPowerManagementStatus.IgnoreResume;
                    }
                    
                    return;
                }
                else if (intPtrToCompare.ToInt32() == PBT_APMRESUMESUSPEND)
                {
                    // Resume is asynchronous: BeginResumeTest here is paired with the
                    // EndResumeTest call in ResumeCompleted, which AsyncResume is given as its
                    // completion callback.
                    if ((m_powerManagementStatus & EPowerManagementStatus.IgnoreResume)==0)
                    {
                        Trace.WriteLine("CSharp Instrument: PowerEvent of Resume: Resume Occured.");
                        m_suspendResumeManager.BeginResumeTest();
                        ((ProtocolInstrument)m_protocolInstrument).AsyncResume(new System.Action(ResumeCompleted));
                    }
                    else
                        Trace.WriteLine("CSharp Instrument: PowerEvent of Resume: Resume Ignored (cause: Suspend was ignored).");
                    
                    // Every resume, handled or ignored, resets the status to None and so closes
                    // the cycle.
                    m_powerManagementStatus = EPowerManagementStatus.None;
                    return;
                }
            }

            #endregion

            /// <summary>
            /// Derives the outcome from the instrument state after resume: Operational gives
            /// ResumeSuccess and any other state ResumeFailure, while only Error also logs the
            /// instrument's last error. EndResumeTest receives both values whatever the state.
            /// </summary>
            private void ResumeCompleted()
            {
                State state = m_protocolInstrument.State;

                ResumeState resumeState = state == State.Operational ? ResumeState.ResumeSuccess : ResumeState.ResumeFailure;
                if (state == State.Operational)
                {
                    m_workContext.Services.GetService<IPeriodicSaveService>().Resume();

                    if (m_exitFromCriticalPower)
                    {
                        /* In case of failure of the try to restore the test, ignore the error. */
                        try
                        {
                            // Periodic saving is turned off and the power-up flag set while
                            // TryToRestore runs; an exception from any of these steps only
                            // downgrades the result to ResumeFailure.
                            IPeriodicSaveServiceSW periodicSaveService = m_workContext.Services.GetService<IPeriodicSaveServiceSW>();
                            periodicSaveService.Enabled = false;
                            ITATestCaseHandlerFwk ctrlTestPortal = m_workContext.Services.GetService<ITATestCaseHandlerFwk>();
                            ctrlTestPortal.PowerUpRestoreConfigurationCtrl.IsPowerUpInProgress = true;
                            periodicSaveService.TryToRestore(m_protocolInstrument.CtrlTestPortal);
                        }
						catch (Exception)
						{
                            resumeState = ResumeState.ResumeFailure;
							Trace.WriteLine("CSharp Instrument: PowerEvent of Resume: Exception when trying to restore test.");
						}
                        finally
						{
                            // Re-enables saving, clears the power-up flag and resets
                            // m_exitFromCriticalPower whether or not the restore succeeded, so a
                            // later manual suspend and resume does not trigger another restore.
                            m_workContext.Services.GetService<ITATestCaseHandlerFwk>().PowerUpRestoreConfigurationCtrl.IsPowerUpInProgress = false;
                            m_workContext.Services.GetService<IPeriodicSaveServiceSW>().Enabled = true;
                            m_exitFromCriticalPower = false;
                        }
                    }
                    if (resumeState == ResumeState.ResumeSuccess)
                        Trace.WriteLine("CSharp Instrument: PowerEvent of Resume: Resume Success.");
                }
                else if (state == State.Error)
                {
                    EComInstrumentLastError error = ((ProtocolInstrument)m_protocolInstrument).ComInstrument.GetInstrumentLastError();
                    Trace.WriteLine("CSharp Instrument: PowerEvent of Resume: Resume Failure, " + error );
                }

                m_suspendResumeManager.EndResumeTest(state, resumeState);
            }

            #region Windows From Implementation

            #region WindowStyles

            /// <summary>
            /// Holds just the two style bits that CreateParams changes.
            /// </summary>
            [Flags]
            private enum WindowStyles
            {
                WS_EX_TOOLWINDOW    = 0x00000080,
                WS_CAPTION          = 0x00C00000
            }
            #endregion

            #region Private Member Variable

            /// <summary>
            /// m_powerManagementStatus and m_exitFromCriticalPower are set from WndProc;
            /// m_exitFromCriticalPower is also read and cleared in ResumeCompleted after a resume.
            /// </summary>
            private EPowerManagementStatus  m_powerManagementStatus;
            private readonly IWorkContext   m_workContext;
            private readonly IProtocolInstrument m_protocolInstrument;
            private readonly ISuspendResumeManagerSW m_suspendResumeManager;
            private bool m_exitFromCriticalPower;
            #endregion

            #region Region InitializeComponent

            /// <summary>
            /// Builds a borderless form with no icon, text, control box or taskbar entry; the zero
            /// client size matches what OnLoad and OnResize enforce.
            /// </summary>
            private void InitializeComponent()
            {
                this.SuspendLayout();
                // 
                // Suppress the icon.
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(0, 0);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Name = "SuspendResumeHiddenWindowListner";
                this.Text = String.Empty;
                this.ShowInTaskbar = false;
                this.ShowIcon = false;
                this.TopMost=true;
                this.ControlBox = false;
                this.ResumeLayout(false);
            }

            #endregion
            #endregion
        }

        #endregion

        #region Message Pump

        /// <summary>
        /// Application.Run blocks this thread and runs its message loop until the window is closed. The
        /// field is then cleared.
        /// </summary>
        private void RunMessagePump()
        {
            // Mono sends no power broadcasts, and its X11 driver handles the events of every window on whichever
            // thread runs a message loop, so a second loop races the main window's (Hwnd.AddInvalidArea): there the
            // listener gets no loop.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Setting the event before returning lets Dispose proceed with a null listener
                // instead of waiting forever.
                m_windowReady.Set();
                return;
            }

            // Create listener 
            m_suspendResumeWindowListner = new SuspendResumeHiddenWindowListner(m_workContext, m_protocolInstrument, m_suspendResumeManager);
            // The event is set only once the form has loaded inside Application.Run, so Dispose
            // does not try to close a form before it is shown.
            m_suspendResumeWindowListner.Load += delegate { m_windowReady.Set(); };
            
            // Run the window's message loop on this thread (without parent). Not as a modal dialog: under Mono a
            // modal dialog disables the forms of every thread, the splash screen and the main window among them.
            System.Windows.Forms.Application.Run(m_suspendResumeWindowListner);

            m_suspendResumeWindowListner = null;
        }

        #endregion

        #region Private Enums

        /// <summary>
        /// Bits accumulate across one cycle: QuerySuspendOccur 0x01, SuspendOccur 0x02,
        /// IgnoreResume 0x04; assigning None clears them all at once.
        /// </summary>
        [Flags]
        private enum EPowerManagementStatus
        {
            None                = 0x00,
            QuerySuspendOccur   = 0x01,
            SuspendOccur        = 0x02,
            IgnoreResume        = 0x04
        }

        #endregion

        #region Private Member Variable

        /* To help at the catch of the Windows PowerManagement message */
        private SuspendResumeHiddenWindowListner                  m_suspendResumeWindowListner;
        /// <summary>
        /// Manual reset, so once set it stays set and every later Dispose call passes straight
        /// through.
        /// </summary>
        private readonly ManualResetEvent                         m_windowReady = new ManualResetEvent(false);
        private readonly IWorkContext                             m_workContext;
        private readonly IProtocolInstrument             m_protocolInstrument;
        private readonly ISuspendResumeManagerSW     m_suspendResumeManager;

        #endregion
    }
}
