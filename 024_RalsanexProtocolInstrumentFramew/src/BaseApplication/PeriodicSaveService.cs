/*
 * Saves a snapshot of the current test to a fixed boot file once modifications settle. It uses two
 * one-shot timers: a 10 s idle timer that is restarted on every reported change, and a 60 s cap
 * timer that is not restarted, so a steady stream of changes still gets saved within a minute of
 * the first one. Either timer's expiry reaches IsExpired through the registered service, which
 * stops both timers and takes the snapshot. SetTestOperationCtrl must be called before changes are
 * tracked or saved, and SetTestActivationCtrl before a restore that restarts the test.
 */
using System.Timers;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class PeriodicSaveService: IPeriodicSaveService
    {
        private const double PeriodicPeriod = 10000;
        private const double MaxSavePeriod = 60000;
        private const string InstrumentPersistencyBootFileName = "InstrumentPersistencyBoot.cfg";

        private readonly IWorkContext m_workContext;
        private readonly Timer m_periodicSaveTimer;
        private readonly Timer m_maxSaveTimer;
        private ITestOperationCtrl m_testOperationCtrl;
        private ITestActivationCtrl m_testActivationCtrl;
        /// <summary>
        /// True only while IsExpired runs, so changes reported during the save itself don't start a
        /// new pair of timers.
        /// </summary>
        private bool m_isAutoCall;

        public PeriodicSaveService(IWorkContext workContext)
        {
            m_workContext = workContext;

            m_periodicSaveTimer = new Timer(PeriodicPeriod);
            m_periodicSaveTimer.Elapsed += TimerExpireEvent;
            m_periodicSaveTimer.Enabled = false;
            // With AutoReset false, each timer fires once and then reports Enabled as false;
            // IsModified relies on this to tell the idle state from a pending save.
            m_periodicSaveTimer.AutoReset = false;

            m_maxSaveTimer = new Timer(MaxSavePeriod);
            m_maxSaveTimer.Elapsed += TimerExpireEvent;
            m_maxSaveTimer.Enabled = false;
            m_maxSaveTimer.AutoReset = false;
        }

        private void TimerExpireEvent(object source, ElapsedEventArgs e)
        {
            // The service is resolved from the work context instead of calling this instance, so
            // the expiry goes to whatever implementation is registered for IPeriodicSaveService.
            m_workContext.Services.GetService<IPeriodicSaveService>().IsExpired();
        }

        private void StartTimers()
        {
            m_periodicSaveTimer.Start();
            m_maxSaveTimer.Start();
        }

        private void StopTimers()
        {
            m_periodicSaveTimer.Stop();
            m_maxSaveTimer.Stop();
        }

        private void CloseTimers()
        {
            m_periodicSaveTimer.Close();
            m_maxSaveTimer.Close();
        }

        private void ResetPeriodicalTimer()
        {
            m_periodicSaveTimer.Stop();
            m_periodicSaveTimer.Start();
        }

        #region IPeriodicSaveService

        void IPeriodicSaveService.IsModified()
        {
            // Does nothing until a test operation controller is set and Enabled is switched on,
            // and Enabled starts out false.
            if (m_testOperationCtrl != null && ((IPeriodicSaveService)this).Enabled)
            {
                // Example: a change at 0 s starts both timers; another at 8 s restarts only the
                // idle timer, which now fires at 18 s; if changes keep arriving, the cap timer
                // still fires at 60 s.
                if (m_periodicSaveTimer.Enabled)
                {
                    ResetPeriodicalTimer();
                }
                else if (!m_isAutoCall)
                {
                    StartTimers();
                }
            }
        }

        void IPeriodicSaveService.SetTestOperationCtrl(ITestOperationCtrl testOperationCtrl)
        {
            m_testOperationCtrl = testOperationCtrl;
        }

        void IPeriodicSaveService.SetTestActivationCtrl(ITestActivationCtrl testActivationCtrl)
        {
            m_testActivationCtrl = testActivationCtrl;
        }

        void IPeriodicSaveService.IsExpired()
        {
            try
            {
                m_isAutoCall = true;
                // Stopping both timers first means whichever one fired also cancels the other, so
                // the next change starts a fresh pair.
                StopTimers();
                ((IPeriodicSaveService)this).SaveCurrentTestNow();
            }
            finally
            {
                m_isAutoCall = false;
            }
        }

        bool IPeriodicSaveService.TryToRestore(ICtrlTestPortal testPortal)
        {           
            bool result = m_testOperationCtrl.TryRestoreSnapshotInCurrentTest(InstrumentPersistencyBootFileName);
            // The test is restarted only when the snapshot was restored, RestoreRunningStatus is
            // set, and the current template, cast to ITestTemplateFwk, asks for a restart.
            if (result && ((IPeriodicSaveService)this).RestoreRunningStatus && ((ITestTemplateFwk) testPortal.GetCurrentTestTemplate()).MustRestartTestIfPossible())
            {
                m_testActivationCtrl.StartTest();
            }
            return result;
        }

        void IPeriodicSaveService.Dispose()
        {
            CloseTimers();
            m_periodicSaveTimer.Elapsed -= TimerExpireEvent;
            m_maxSaveTimer.Elapsed -= TimerExpireEvent;
        }

        void IPeriodicSaveService.DeleteFile()
        {
            m_testOperationCtrl.DeleteSnapshotFromCurrentTest(InstrumentPersistencyBootFileName);
        }

        void IPeriodicSaveService.Suspend()
        {
            // Detaching the handlers leaves the timers running, but their expiries save nothing
            // until Resume is called. Each Resume adds one more handler per timer, so Suspend and
            // Resume calls must be paired.
            m_periodicSaveTimer.Elapsed -= TimerExpireEvent;
            m_maxSaveTimer.Elapsed -= TimerExpireEvent;
        }

        void IPeriodicSaveService.Resume()
        {
            m_periodicSaveTimer.Elapsed += TimerExpireEvent;
            m_maxSaveTimer.Elapsed += TimerExpireEvent;
        }

        void IPeriodicSaveService.SaveCurrentTestNow()
        {
            m_testOperationCtrl.TakeSnapshotOfCurrentTest(InstrumentPersistencyBootFileName);
        }


        #endregion

        #region IInstPersistencyStatus

        bool IPeriodicSaveService.RestoreRunningStatus
        {
            get; 
            set;
        }

        bool IPeriodicSaveService.Enabled
        {
            get; 
            set;
        }

        #endregion
    }
}
