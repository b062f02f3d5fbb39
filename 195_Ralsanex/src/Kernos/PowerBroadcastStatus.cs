namespace Ralsanex.Kernos
{
    /// <summary>
    /// Power broadcasts (the PBT_APM codes of WM_POWERBROADCAST).
    /// </summary>
    public enum PowerBroadcastStatus
    {
        Suspend = 0x4,
        ResumeAutomatic = 0x12
    }
}
