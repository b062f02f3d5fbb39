/*
 * Tracks a ProtocolInstrument through initialization, firmware update and power-failure recovery,
 * and lets callers block until it is ready. ConnectToInstrumentNotification takes a copy of the
 * instrument state and subscribes three handlers. Those handlers update shared flags, raise this
 * class's own events and Set three AutoResetEvents that WaitForInitializerComplete blocks on. A
 * timed wait is extended for as long as a firmware update or power recovery is reported running,
 * so it returns false only when a timeout passes with neither running. Callers construct, connect,
 * wait, then disconnect or Dispose; waiting or disconnecting while not connected throws
 * InvalidOperationException.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Diagnostics;
using System.Threading;
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class InstrumentInitializer : IDisposable
    {
        /// <summary>
        /// Constructors
        /// </summary>
        /// <exception cref="T:System.NullReferenceException">Thrown if the instrument arugment is null.</exception>
        public InstrumentInitializer (ProtocolInstrument instrument)
        {
            if (instrument == null)
                throw new NullReferenceException ("instrument argument is null.");

            this.m_firmwareUpdateInProgress = false;
            this.m_powerRecoveryInProgress = false;
            this.m_powerRecoveryEnabled = false;

            // All three start unsignaled; being auto-reset, each Set releases a single WaitOne,
            // and a Set with no waiter stays pending until the next one.
            this.m_initComplete = new AutoResetEvent (false);
            this.m_firmwareUpdateComplete = new AutoResetEvent (false);
            this.m_powerRecoveryComplete = new AutoResetEvent (false);

            this.m_instrument = instrument;
        }
        /// <summary>
        /// Properties
        /// </summary>
        public EInstrumentState InstrumentState
        {
            get
            {
                return this.m_instrumentState;
            }
        }
        private ProtocolInstrument m_instrument;
        /// <summary>
        /// Stays Uninitialized until ConnectToInstrumentNotification copies the instrument's state;
        /// afterwards only the state-changed handler updates it.
        /// </summary>
        private EInstrumentState m_instrumentState = EInstrumentState.Uninitialized;
        private event EventHandler m_instrumentInitialized;
        public event EventHandler InstrumentInitialized
        {
            add
            {
                m_instrumentInitialized += value;
            }
            remove
            {
                m_instrumentInitialized -= value;
            }
        }
        private event EventHandler m_instrumentDefective;
        public event EventHandler InstrumentDefective
        {
            add
            {
                m_instrumentDefective += value;
            }
            remove
            {
                m_instrumentDefective -= value;
            }
        }

        private event EventHandler<InstrumentEvNotifyFwUpdateProgressChangedEventArgs> m_firmwareUpdateProgressChanged;

        public event EventHandler<InstrumentEvNotifyFwUpdateProgressChangedEventArgs> FirmwareUpdateProgressChanged
        {
            add
            {
                m_firmwareUpdateProgressChanged += value;
            }
            remove
            {
                m_firmwareUpdateProgressChanged -= value;
            }
        }
        private event EventHandler<InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs> m_powerFailureRestorationProgressChanged;
        public event EventHandler<InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs> PowerFailureRestorationProgressChanged
        {
            add
            {
                m_powerFailureRestorationProgressChanged += value;
            }
            remove
            {
                m_powerFailureRestorationProgressChanged -= value;
            }
        }
        private AutoResetEvent m_initComplete;
        private AutoResetEvent m_powerRecoveryComplete;
        private AutoResetEvent m_firmwareUpdateComplete;

        /// <summary>
        /// Set by the progress handlers; the timed wait reads the two in-progress flags to decide
        /// whether to keep waiting past a timeout.
        /// </summary>
        private bool m_powerRecoveryInProgress;
        /// <summary>
        /// Stays true after a Completed or Failed restoration until the next validation starts.
        /// </summary>
        private bool m_powerRecoveryCompleted;
        /// <summary>
        /// True from power-up validation until init has been signalled for a Ready state; while
        /// true, a Ready state alone does not release waiters.
        /// </summary>
        private bool m_powerRecoveryEnabled;
        private bool m_firmwareUpdateInProgress;

        private bool m_isInstrumentModelsConnected = false;

        /// <summary>
        /// Realeases all resources used by this InstrumentInitializer.
        /// </summary>
        public void Dispose ()
        {
            // Disconnecting first Sets all three events before they are closed and nulled, which
            // wakes any thread blocked in a wait.
            if (null != m_instrument && m_isInstrumentModelsConnected)
            {
                this.DisconnectToInstrumentNotification ();
            }
            // Later calls find the instrument and every event null, so a second Dispose does
            // nothing.
            m_instrument = null;
            if (null != m_initComplete)
            {
                m_initComplete.Close ();
                m_initComplete = null;
            }
            if (null != m_firmwareUpdateComplete)
            {
                m_firmwareUpdateComplete.Close ();
                m_firmwareUpdateComplete = null;
            }
            if (null != m_powerRecoveryComplete)
            {
                m_powerRecoveryComplete.Close ();
                m_powerRecoveryComplete = null;
            }
        }
        public void ConnectToInstrumentNotification ()
        {
            if (m_isInstrumentModelsConnected)
                throw new InvalidOperationException ("Instrument models already connected.");

            if (null != m_instrument)
            {
                // Copies the current state before subscribing, so InstrumentState is meaningful
                // even if no state-change notification ever arrives.
                m_instrumentState = m_instrument.InstrumentState;
                m_instrument.InstrumentEvStateChanged += new InstrumentEvStateChangedEventHandler (InstrumentInitializer_InstrumentEvStateChanged);
                m_instrument.InstrumentEvNotifyFwUpdateProgressChanged += new InstrumentEvNotifyFwUpdateProgressChangedEventHandler (InstrumentInitializer_InstrumentEvNotifyFwUpdateProgressChanged);
                m_instrument.InstrumentEvNotifyPwUpUpdateProgressChanged += new InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler (InstrumentInitializer_InstrumentEvNotifyPwUpUpdateProgressChanged);
                m_isInstrumentModelsConnected = true;
            }
        }
        public void DisconnectToInstrumentNotification ()
        {
            if (!m_isInstrumentModelsConnected)
                throw new InvalidOperationException ("Instrument models are not connected. Please connect model first.");

            if (null != m_instrument)
            {
                // Removal with new delegate instances works because delegates compare equal by
                // target and method.
                m_instrument.InstrumentEvNotifyFwUpdateProgressChanged -= new InstrumentEvNotifyFwUpdateProgressChangedEventHandler (InstrumentInitializer_InstrumentEvNotifyFwUpdateProgressChanged);
                m_instrument.InstrumentEvNotifyPwUpUpdateProgressChanged -= new InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler (InstrumentInitializer_InstrumentEvNotifyPwUpUpdateProgressChanged);
                m_instrument.InstrumentEvStateChanged -= new InstrumentEvStateChangedEventHandler (InstrumentInitializer_InstrumentEvStateChanged);
                m_isInstrumentModelsConnected = false;
            }
            // Setting every event releases any waiter, which then returns true; an event left set
            // with no waiter makes the next wait on it return at once.
            if (null != m_initComplete)
            {
                m_initComplete.Set ();
            }
            if (null != m_firmwareUpdateComplete)
            {
                m_firmwareUpdateComplete.Set ();
            }
            if (null != m_powerRecoveryComplete)
            {
                m_powerRecoveryComplete.Set ();
            }
        }

        public void WaitForInitializerComplete (State state)
        {
            // -1 is the infinite timeout, so this waits with no limit and the bool result is
            // dropped.
            this.WaitForInitializerComplete (-1, state);
        }
        public bool WaitForInitializerComplete (TimeSpan timeout, State state)
        {
            double totalMilliseconds = timeout.TotalMilliseconds;
            // Negative spans use their millisecond component, so TimeSpan.FromMilliseconds(-1)
            // maps to -1, the infinite wait; others are truncated and capped, e.g. 1.7 ms becomes
            // 1 and 30 days (2,592,000,000 ms) becomes 2,147,483,647.
            int millisecondsTimeout = totalMilliseconds < 0 ? timeout.Milliseconds : (int)Math.Min (totalMilliseconds, int.MaxValue);
            return this.WaitForInitializerComplete (millisecondsTimeout, state);
        }
        private bool WaitForInitializerComplete (int millisecondsTimeout, State state)
        {
            if (!m_isInstrumentModelsConnected)
                throw new InvalidOperationException ("Instrument models are not connected. Please connect model first.");
            // No wait is attempted for Disconnected or Unknown; the caller is told it completed.
            if (state == State.Disconnected || state == State.Unknown)
                return true;

            bool ret = false;
            if (millisecondsTimeout == -1)
            {
                // With an infinite timeout the result is always true, whatever signalled init;
                // only the timed path can return false.
                if (null != m_initComplete)
                    m_initComplete.WaitOne ();
                ret = true;
            }
            else
            {
                bool isComplete = false;
                // Each pass waits up to the timeout for init; on timeout, a running firmware
                // update or power recovery is waited out with no limit, and then the timed wait
                // restarts. Example: 5000 ms timeout, update finishes at 10 s, Ready at 12 s: the
                // first wait times out, the firmware wait blocks until 10 s, the second wait
                // succeeds at 12 s, and true is returned.
                while (null != m_initComplete && !isComplete && !m_initComplete.WaitOne (millisecondsTimeout, false))
                {
                    if (m_firmwareUpdateInProgress)
                    {
                        if (null != m_firmwareUpdateComplete)
                            m_firmwareUpdateComplete.WaitOne ();
                    }
                    else if (m_powerRecoveryInProgress)
                    {
                        if (null != m_powerRecoveryComplete)
                            m_powerRecoveryComplete.WaitOne ();
                    }
                    else
                    {
                        // Set only when a timeout passes with no update or recovery running, which
                        // makes the method return false.
                        isComplete = true;
                    }
                }
                // Reached with isComplete false when init was signalled or the event handle was
                // already null after Dispose.
                if (!isComplete)
                {
                    ret = true;
                }
            }
            return ret;
        }
        private void InstrumentInitializer_InstrumentEvStateChanged (object sender, InstrumentEvStateChangedEventArgs e)
        {
            Debug.WriteLine (String.Format ("Instrument state: {0}", e.InstrumentState));
            m_instrumentState = e.InstrumentState;
            // InstrumentInitialized subscribers run before the waiter is released, and are raised
            // on every Ready notification, even while a power recovery holds the waiter back.
            if (m_instrumentState == EInstrumentState.Ready)
            {
                if (null != m_instrumentInitialized)
                {
                    m_instrumentInitialized.Invoke (this, EventArgs.Empty);
                }
                // Without a recovery in play, Ready releases the waiter directly; during one, it
                // does so only if restoration already finished, otherwise the power-up handler
                // releases it when Completed or Failed arrives.
                if (!m_powerRecoveryEnabled)
                {
                    if (null != m_initComplete)
                        m_initComplete.Set ();
                }
                else if (m_powerRecoveryCompleted)
                {
                    if (null != m_initComplete)
                        m_initComplete.Set ();
                    m_powerRecoveryEnabled = false;
                }
            }
            else if (m_instrumentState == EInstrumentState.Defective)
            {
                if (null != m_instrumentDefective)
                {
                    m_instrumentDefective.Invoke (this, EventArgs.Empty);
                }
                // Defective also releases the waiter, so a wait returns true for a defective
                // instrument and callers must read InstrumentState to tell the cases apart.
                if (null != m_initComplete)
                    m_initComplete.Set ();
            }
        }

        private void InstrumentInitializer_InstrumentEvNotifyFwUpdateProgressChanged (object sender, InstrumentEvNotifyFwUpdateProgressChangedEventArgs e)
        {
            Debug.WriteLine (String.Format ("Firmware Update Progress: {0}, {1}%", e.OperationState, e.Progress));
            // Completed and Failed notifications end the update: the in-progress flag is cleared and
            // a timed wait blocked on the firmware event is released. Subscribers are not notified.
            if (e.OperationState == EOperationState.OperationCompleted || e.OperationState == EOperationState.OperationHardwareFailure)
            {
                m_firmwareUpdateInProgress = false;
                if (null != m_firmwareUpdateComplete)
                    m_firmwareUpdateComplete.Set ();
                return;
            }

            // Only Running counts as in progress. That flag makes timed waits block on the
            // firmware event, which any other state releases.
            m_firmwareUpdateInProgress = e.OperationState == EOperationState.OperationInProgress;
            if (!m_firmwareUpdateInProgress && null != m_firmwareUpdateComplete)
                m_firmwareUpdateComplete.Set ();

            if (null != m_firmwareUpdateProgressChanged)
            {
                // Forwarded with this initializer, not the instrument, as sender.
                m_firmwareUpdateProgressChanged (this, e);
            }
        }
        private void InstrumentInitializer_InstrumentEvNotifyPwUpUpdateProgressChanged (object sender, InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs e)
        {
            Debug.WriteLine (String.Format ("Power Restoration Progress: {0}", e.PowerUpOperationState));
            // InProgress notifications are dropped entirely: no flag changes, and subscribers are
            // not told.
            if (e.PowerUpOperationState == EPowerUpOperationState.PowerUpOperationInProgress)
                return;

            // Validation marks the start of a recovery: timed waits now block on the power event,
            // and a Ready state no longer releases init by itself.
            if (e.PowerUpOperationState == EPowerUpOperationState.PowerUpOperationValidation)
            {
                m_powerRecoveryInProgress = true;
                m_powerRecoveryCompleted = false;
                m_powerRecoveryEnabled = true;
            }
            else if (e.PowerUpOperationState == EPowerUpOperationState.PowerUpOperationCompleted ||
                e.PowerUpOperationState == EPowerUpOperationState.PowerUpOperationFailed)
            {
                m_powerRecoveryInProgress = false;
                m_powerRecoveryCompleted = true;
                if (null != m_powerRecoveryComplete)
                    m_powerRecoveryComplete.Set ();
                // If Ready arrived first, it was held back by m_powerRecoveryEnabled, so init is
                // released here; otherwise the later Ready does it because
                // m_powerRecoveryCompleted is now true.
                if (m_instrumentState == EInstrumentState.Ready)
                {
                    if (null != m_initComplete)
                        m_initComplete.Set ();
                    m_powerRecoveryEnabled = false;
                }
            }

            // Every state other than InProgress reaches subscribers, including Validation,
            // Completed and Failed.
            if (null != m_powerFailureRestorationProgressChanged)
            {
                m_powerFailureRestorationProgressChanged (this, e);
            }
        }
    }
}
