namespace Ralsanex.Kernos.Platform
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class that handles an applicait led.
    /// </summary>
    internal class F200ApplicativeLed
    {
        /// <summary>
        /// F200ApplicativeLed module led state.
        /// </summary>
        public enum EF200LedState
        {
            /// <summary>
            /// Fail state.
            /// </summary>
            LedStateFail,
            
            /// <summary>
            /// Warning state.
            /// </summary>
            LedStateWarning,
            
            /// <summary>
            /// Pass state.
            /// </summary>
            LedStatePass,

            /// <summary>
            /// Disable state.
            /// </summary>
            LedStateOff,
        }

        /// <summary>
        /// IF200ApplicativeLed interface that this class uses to communicate.
        /// </summary>
        [ComImport, Guid("FFA7A24C-A866-4BFD-929B-885C206DCC31"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IF200ApplicativeLed
        {
            /// <summary>
            /// Gets the Id of this instance.
            /// </summary>
            [DispId(1)]
            int Id
            {
                get;
            }

            /// <summary>
            /// Gets or sets the state of the pass/fail led.
            /// </summary>
            [DispId(2)]
            LedState PassFailLed
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the state of the history led.
            /// </summary>
            [DispId(3)]
            LedState HistoryLed
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the state of the A1 alarm led.
            /// </summary>
            [DispId(4)]
            LedState A1AlarmLed
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the state of the A2 running led.
            /// </summary>
            [DispId(5)]
            LedState A2RunningLed
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the state of the A3 injection led.
            /// </summary>
            [DispId(6)]
            LedState A3InjectionLed
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Represents the different led state available.
        /// </summary>
        internal enum LedState
        {
            /// <summary>
            /// The fail state.
            /// </summary>
            LedStateFail,
            
            /// <summary>
            /// The warning state.
            /// </summary>
            LedStateWarning,
            
            /// <summary>
            /// The pass state.
            /// </summary>
            LedStatePass,

            /// <summary>
            /// The led off state.
            /// </summary>
            LedStateOff,
        }

        /// <summary>
        /// Represents the type of leds avaiable.
        /// </summary>
        internal enum LedType
        {
            /// <summary>
            /// Pass fail led.
            /// </summary>
            LedPassFail = 1,
            
            /// <summary>
            /// History led.
            /// </summary>
            LedHistory,
            
            /// <summary>
            /// A1 alarm led.
            /// </summary>
            LedA1Alarm = 4,
            
            /// <summary>
            /// A2 running led.
            /// </summary>
            LedA2Running,
            
            /// <summary>
            /// A3 injection led.
            /// </summary>
            LedA3Injection,
        }

        /// <summary>
        /// May be null; state changes are then only stored and reach the hardware once a service is
        /// set.
        /// </summary>
        private F200ApplicativeLed.IF200ApplicativeLed m_f200ApplicativeLed;
        /// <summary>
        /// One lock per instance, so LEDs wrapped by different instances do not block each other.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Indicated wich led this instance handles.
        /// </summary>
        private LedType ledType;

        /// <summary>
        /// Current state of the led.
        /// </summary>
        private F200LedState m_state;

        /// <summary>
        /// Initializes a new instance of the F200ApplicativeLed class.
        /// </summary>
        /// <param name="f200ApplicativeLed">Service instance linked to this led. Most of the time from calibrationsci com service.</param>
        /// <param name="ledType">Type of this led.</param>
        internal F200ApplicativeLed(F200ApplicativeLed.IF200ApplicativeLed f200ApplicativeLed, F200ApplicativeLed.LedType ledType)
        {
            m_f200ApplicativeLed = f200ApplicativeLed;
            this.ledType = ledType;
            // Starts as Off in memory only. Nothing is sent to the service until State, Reset or
            // F200ServiceApplicativeLed is used.
            m_state = F200LedState.Off;
        }

        /// <summary>
        /// Gets or sets the service instance linked to this led.
        /// </summary>
        internal object F200ServiceApplicativeLed
        {
            get
            {
                lock (syncRoot)
                {
                    return m_f200ApplicativeLed;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    // The "as" cast makes any object that does not implement the COM interface
                    // become null, with no exception.
                    m_f200ApplicativeLed = value as F200ApplicativeLed.IF200ApplicativeLed;
                    UpdateLedState();
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of this led.
        /// </summary>
        public F200LedState State
        {
            get
            {
                lock (syncRoot)
                {
                    return m_state;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    // The state is stored even when no service is set or the service call throws.
                    m_state = value;
                    UpdateLedState();
                }
            }
        }

        /// <summary>
        /// Changes the state of this led to its defailt state.
        /// </summary>
        public void Reset()
        {
            lock (syncRoot)
            {
                // Reset always sends Off, even if the stored state was already Off.
                m_state = F200LedState.Off;
                UpdateLedState();
            }
        }

        /// <summary>
        /// Sets the state of this led in the service.
        /// </summary>
        private void UpdateLedState()
        {
            // With no service set, the state stays local and no error is raised.
            if (m_f200ApplicativeLed != null)
            {
                // LedType values that do not match any case are ignored, and no LED is changed.
                switch (ledType)
                {
                    // The cast relies on F200LedState sharing numeric values with LedState; the
                    // COM interface receives the number.
                    case LedType.LedPassFail:
                        (m_f200ApplicativeLed).PassFailLed = (F200ApplicativeLed.LedState)m_state;
                        break;

                    case LedType.LedHistory:
                        (m_f200ApplicativeLed).HistoryLed = (F200ApplicativeLed.LedState)m_state;
                        break;

                    case LedType.LedA1Alarm:
                        (m_f200ApplicativeLed).A1AlarmLed = (F200ApplicativeLed.LedState)m_state;
                        break;

                    case LedType.LedA2Running:
                        (m_f200ApplicativeLed).A2RunningLed = (F200ApplicativeLed.LedState)m_state;
                        break;

                    case LedType.LedA3Injection:
                        (m_f200ApplicativeLed).A3InjectionLed = (F200ApplicativeLed.LedState)m_state;
                        break;
                }
            }
        }
    }
}
