using System;
using System.Linq;
using PowerEvent = Ralsanex.Kernos.PowerEvent;
using PowerNotificationKernos = Ralsanex.Kernos.PowerNotification;
using PowerNotificationTypes = Ralsanex.Kernos.PowerNotificationTypes;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Class that notifies of the power events that occur on the
    /// FTB2.
    /// </summary>
    [CodeCoverageExclude]
    public class PowerNotification
    {
        /// <summary>
        /// Underlying object to receive notifications from.
        /// </summary>
        private PowerNotificationKernos powerNotification;

        /// <summary>
        /// Handler for when the Battery is critical.
        /// </summary>
        private EventHandler querySuspend;

        /// <summary>
        /// Handler for when the platform suspend failed.
        /// </summary>
        private EventHandler querySuspendFailed;

        /// <summary>
        /// Handler for when the platform suspend triggered.
        /// </summary>
        private EventHandler suspend;

        /// <summary>
        /// Handler for when the platform was resumed because of battery is critical.
        /// </summary>
        private EventHandler resumeCriticial;

        /// <summary>
        /// Handler for when the platform was resumed after suspend.
        /// </summary>
        private EventHandler resumeSuspend;

        /// <summary>
        /// Handler for when the Battery is low.
        /// </summary>
        private EventHandler batteryLow;

        /// <summary>
        /// Handler for when the Power status changed.
        /// </summary>
        private EventHandler powerStatusChange;

        /// <summary>
        /// Handler for when a OEM event occurred.
        /// </summary>
        private EventHandler oemEvent;

        /// <summary>
        /// Handler for when the platform was resumed automatically.
        /// </summary>
        private EventHandler resumeAutomatic;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerNotification"/> class.
        /// </summary>
        internal PowerNotification()
        {
            // Only battery, status and suspend notifications are requested; each incoming status
            // is routed through PowerEventTarget.
            this.powerNotification = new PowerNotificationKernos((PowerNotificationTypes.Battery |
                PowerNotificationTypes.Status | PowerNotificationTypes.Power), PowerEventTarget);
        }

        /// <summary>
        /// Event for when the Battery is critical.
        /// </summary>
        public event EventHandler QuerySuspend
        {
            add
            {
                // Handlers are kept in private delegates so that PowerEventTarget can raise each
                // one by its status code.
                this.querySuspend += value;
            }

            remove
            {
                this.querySuspend -= value;
            }
        }

        /// <summary>
        /// Event for when the platform suspend failed.
        /// </summary>
        public event EventHandler QuerySuspendFailed
        {
            add
            {
                this.querySuspendFailed += value;
            }

            remove
            {
                this.querySuspendFailed -= value;
            }
        }

        /// <summary>
        /// Event for when the platform suspend triggered.
        /// </summary>
        public event EventHandler Suspend
        {
            add
            {
                this.suspend += value;
            }

            remove
            {
                this.suspend -= value;
            }
        }

        /// <summary>
        /// Event for when the platform was resumed because of battery is critical.
        /// </summary>
        public event EventHandler ResumeCriticial
        {
            add
            {
                this.resumeCriticial += value;
            }

            remove
            {
                this.resumeCriticial -= value;
            }
        }

        /// <summary>
        /// Event for when the platform was resumed after suspend.
        /// </summary>
        public event EventHandler ResumeSuspend
        {
            add
            {
                this.resumeSuspend += value;
            }

            remove
            {
                this.resumeSuspend -= value;
            }
        }

        /// <summary>
        /// Event for when the Battery is low.
        /// </summary>
        public event EventHandler BatteryLow
        {
            add
            {
                this.batteryLow += value;
            }

            remove
            {
                this.batteryLow -= value;
            }
        }

        /// <summary>
        /// Event for when the Power status changed.
        /// </summary>
        public event EventHandler PowerStatusChange
        {
            add
            {
                this.powerStatusChange += value;
            }

            remove
            {
                this.powerStatusChange -= value;
            }
        }

        /// <summary>
        /// Event for when a OEM event occurred.
        /// </summary>
        public event EventHandler OemEvent
        {
            add
            {
                this.oemEvent += value;
            }

            remove
            {
                this.oemEvent -= value;
            }
        }

        /// <summary>
        /// Event for when the platform was resumed automatically.
        /// </summary>
        public event EventHandler ResumeAutomatic
        {
            add
            {
                this.resumeAutomatic += value;
            }

            remove
            {
                this.resumeAutomatic -= value;
            }
        }

        /// <summary>
        /// When the event occurs.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>The boolean value.</returns>
        private bool PowerEventTarget(Kernos.PowerBroadcastStatus status)
        {
            // Each status raises only its matching event, with this instance as sender and empty
            // arguments; an event with no subscribers is skipped.
            switch (status)
            {
                case Kernos.PowerBroadcastStatus.BatteryLow:
                    EventHandler batteryLowHandler = this.batteryLow;
                    if (batteryLowHandler != null)
                    {
                        // Handlers run on whichever thread delivers the notification.
                        batteryLowHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.OemEvent:
                    EventHandler oemEventHandler = this.oemEvent;
                    if (oemEventHandler != null)
                    {
                        oemEventHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.PowerStatusChange:
                    EventHandler powerStatusChangeHandler = this.powerStatusChange;
                    if (powerStatusChangeHandler != null)
                    {
                        powerStatusChangeHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.QuerySuspend:
                    EventHandler querySuspendHandler = this.querySuspend;
                    if (querySuspendHandler != null)
                    {
                        querySuspendHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.QuerySuspendFailed:
                    EventHandler querySuspendFailedHandler = this.querySuspendFailed;
                    if (querySuspendFailedHandler != null)
                    {
                        querySuspendFailedHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.ResumeAutomatic:
                    EventHandler resumeAutomaticHandler = this.resumeAutomatic;
                    if (resumeAutomaticHandler != null)
                    {
                        resumeAutomaticHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.ResumeCritical:
                    EventHandler resumeCriticialHandler = this.resumeCriticial;
                    if (resumeCriticialHandler != null)
                    {
                        resumeCriticialHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.ResumeSuspend:
                    EventHandler resumeSuspendHandler = this.resumeSuspend;
                    if (resumeSuspendHandler != null)
                    {
                        resumeSuspendHandler(this, EventArgs.Empty);
                    }

                    break;
                case Kernos.PowerBroadcastStatus.Suspend:
                    EventHandler suspendHandler = this.suspend;
                    if (suspendHandler != null)
                    {
                        suspendHandler(this, EventArgs.Empty);
                    }

                    break;
                // Status values not listed here are ignored.
                default:
                    break;
            }

            // True is returned for every status, handled or not, and whether or not a handler ran.
            return true;
        }
    }
}
