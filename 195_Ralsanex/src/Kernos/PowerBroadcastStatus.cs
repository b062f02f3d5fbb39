namespace Ralsanex.Kernos
{
    /// <summary>
    /// Power broadcasts (the PBT_APM codes of WM_POWERBROADCAST).
    /// </summary>
    public enum PowerBroadcastStatus
    {
        QuerySuspend = 0x0,
        QuerySuspendFailed = 0x2,
        Suspend = 0x4,
        Standby = 0x5,
        ResumeCritical = 0x6,
        ResumeSuspend = 0x7,
        BatteryLow = 0x9,
        PowerStatusChange = 0xA,
        OemEvent = 0xB,
        ResumeAutomatic = 0x12
    }
}
