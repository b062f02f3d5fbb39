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
        Suspend = Power,
        NotifyWindow = All,
        /// <summary> Going to sleep on battery, and a forced sleep: both are Power. </summary>
        BatteryPower = Power,
        PowerMgtOverrideEvent = Power,
        /// <summary> A change of the power status, as at a resume. </summary>
        PowerMgtStatusChangeEvent = Resume,
        PowerSuspend = Power,
        PowerResume = Resume,
        PowerEvents = All,
        /// <summary> Asked whether the system may sleep: Power. </summary>
        QuerySuspend = Power,
        /// <summary> A power setting changed, as at a resume. </summary>
        PowerSettingChange = Resume,
        /// <summary> The battery's minute and critical reports (no broadcast here gives them). </summary>
        OnBatteryMinute = 4,
        OnBatteryMinuteCritical = 8,
        // The Catalog platform's power notification (137) also asks for battery and power status changes.
        Battery = 0x10,
        Status = 0x20,
        // The notifications the OLM application's trial check (064) subscribes to: suspend, and the resumes.
        OsSuspend = Power, OsResume = Resume, ResumeAutomatic = Resume, ResumeSuspend = Resume
    }
}
