using System;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Kinds of power broadcast a <see cref="PowerNotification"/> passes on.
    /// </summary>
    [Flags]
    public enum PowerNotificationTypes
    {
        None = 0,
        /// <summary> The system is going to sleep. </summary>
        Power = 1,
        /// <summary> The system woke up. </summary>
        Resume = 2,
        /// <summary> Every kind. </summary>
        All = Power | Resume,
        /// <summary> The battery's minute and critical reports (no broadcast here gives them). </summary>
        OnBatteryMinute = 4,
        OnBatteryMinuteCritical = 8,
        // The Catalog platform's power notification (137) also asks for battery and power status changes.
        Battery = 0x10,
        Status = 0x20
    }
}
