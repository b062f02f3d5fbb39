namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Threading;
    using System.Windows.Forms;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Manage trial mode for OLM compact.
    /// Check trial expired on OS Suspend and Resume.
    /// </summary>
    internal class TrialModeManager
    {
        /// <summary>
        /// Context of the service.
        /// </summary>
        private readonly IWorkContext workContext;

        /// <summary>
        /// Power notification service for trial.
        /// </summary>
        private PowerNotification powerNotification;
        private object synchRoot = new object();
        System.Threading.Timer trialExpiredCheckTimer = null;
        /// <summary>
        /// 86,400,000 ms = 24 hours, used both as the first delay and as the period.
        /// </summary>
        private const int TrialExpiredCheckDelay = 86400000;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrialModeManager"/> class.
        /// </summary>
        /// <param name="workContext">The work context</param>
        public TrialModeManager(IWorkContext workContext)
        {
            this.workContext = workContext;
            ITrialModeService service = workContext.Services.GetService<ITrialModeService>();
            if (service.IsAvailable)
            {
                // Only suspend and resume events are subscribed; the timer covers expiry during
                // long uninterrupted runs.
                this.powerNotification = new PowerNotification(PowerNotificationTypes.Power | PowerNotificationTypes.Resume, OnPowerEvent);
                // Checked once at once, because the first timer tick comes only after 24 hours.
                service.CheckExpired();
                this.StartTrialExpiredCheckTimer(workContext, TrialExpiredCheckTimerCallback);
                
            }
        }

        /// <summary>
        /// Handles the OS suspend and OS resume event to verify if the trial expired or not.
        /// </summary>
        /// <param name="powerStatus">the power status</param>
        /// <returns>The handling status</returns>
        internal bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            if ((this.workContext != null) && (this.workContext.Services != null))
            {
                if (this.workContext.Services.GetService<IMainFormService>().GetMainForm().InvokeRequired)
                {
                    // Power events can arrive on another thread, so the handler calls itself again
                    // on the UI thread.
                    this.workContext.Services.GetService<IMainFormService>().GetMainForm().Invoke(new PowerEvent(this.OnPowerEvent), new object[] { powerStatus });
                }
                else
                {
                    switch (powerStatus)
                    {
                        //Check trial expired on OS Suspend and Resume and on Windows Power status change, as described in Softwork design
                        case PowerBroadcastStatus.ResumeCritical:
                        // Suspend notifications are subscribed but do not trigger a check; only
                        // resume events do.
                        case PowerBroadcastStatus.ResumeAutomatic:
                        case PowerBroadcastStatus.ResumeSuspend:
                            this.workContext.Services.GetService<ITrialModeService>().CheckExpired();
                            break;
                    }
                }
            }
            // Always reports the event as handled, even when no work context is available.
            return true;
        }

        /// <summary>
        /// Check if the trial is expired at regular interval.
        /// </summary>
        /// <param name="state">The state</param>
        private void TrialExpiredCheckTimerCallback(object state)
        {
            //Invoke the on power event function before changin the state from InvokeRequired to invoke CheckExpired() function 
            //as it will do the UI opeartions. If state is diffeently handled the driver crashes due to thread unsafe opeartions  like
            //timeOut while conversion. Refre IR-2406.
            if (this.workContext != null && this.workContext.Services != null &&
                this.workContext.Services.GetService<IMainFormService>().GetMainForm().InvokeRequired)
            {
                // Timer callbacks run on a pool thread. BeginInvoke sends the call back to the UI
                // thread without blocking the pool thread, and CheckExpired runs only there.
                this.workContext.Services.GetService<IMainFormService>().GetMainForm().BeginInvoke((MethodInvoker)(() => TrialExpiredCheckTimerCallback(state)));
            }
            else
            {
                this.workContext.Services.GetService<ITrialModeService>().CheckExpired();
            }
        }

        /// <summary>
        /// Starts the trial expired check timer.
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="timerCallBack">The timer call back</param>
        internal void StartTrialExpiredCheckTimer(IWorkContext context, TimerCallback timerCallBack)
        {
            lock (this.synchRoot)
            {
                // An existing timer is stopped and disposed first, so a restart never leaves two
                // timers running.
                if (this.trialExpiredCheckTimer != null)
                {
                    trialExpiredCheckTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    this.trialExpiredCheckTimer.Dispose();
                    this.trialExpiredCheckTimer = null;
                }
                //Create check timer with 24 hrs delay.
                this.trialExpiredCheckTimer = new System.Threading.Timer(timerCallBack, context, TrialExpiredCheckDelay, TrialExpiredCheckDelay);
                
            }
        }
       
        /// <summary>
        /// Stops the trial expired check timer.
        /// </summary>
        internal void StopTrialExpiredCheckTimer()
        {
            // Uses the same lock as the start method, so stopping and restarting cannot interleave
            // and leave a timer running.
            lock (this.synchRoot)
            {
                if (this.trialExpiredCheckTimer != null)
                {
                    this.trialExpiredCheckTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    this.trialExpiredCheckTimer.Dispose();
                    this.trialExpiredCheckTimer = null;
                }
            }
        }
    }
}
