using System;
using Microsoft.Win32;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Receives a power broadcast (<see cref="PowerBroadcastStatus"/>); the result tells whether the
    /// broadcast was handled.
    /// </summary>
    public delegate bool PowerEvent(PowerBroadcastStatus status);

    /// <summary>
    /// Hands the system's power broadcasts of the given kinds to a target until disposed: Power
    /// gives Suspend, Resume gives ResumeAutomatic.
    /// </summary>
    public class PowerNotification : IDisposable
    {
        private readonly PowerNotificationTypes types;
        private PowerEvent target;

        public PowerNotification(PowerNotificationTypes types, PowerEvent target)
        {
            this.types = types;
            this.target = target;
            SystemEvents.PowerModeChanged += this.OnPowerModeChanged;
        }

        public void Dispose()
        {
            SystemEvents.PowerModeChanged -= this.OnPowerModeChanged;
            this.target = null;
        }

        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            PowerEvent handler = this.target;
            if (handler == null)
            {
                return;
            }

            if (e.Mode == PowerModes.Suspend && (this.types & PowerNotificationTypes.Power) != 0)
            {
                handler(PowerBroadcastStatus.Suspend);
            }
            else if (e.Mode == PowerModes.Resume && (this.types & PowerNotificationTypes.Resume) != 0)
            {
                handler(PowerBroadcastStatus.ResumeAutomatic);
            }
        }
    }
}
