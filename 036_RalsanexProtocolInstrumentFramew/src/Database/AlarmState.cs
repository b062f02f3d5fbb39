namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// State of an alarm, used for both its history and its current state.
    /// </summary>
    public enum AlarmState
    {
        Inactive,
        Absent,
        Present,
        Masked,
        Blinking,
        // Other names under which callers read the same states.
        Active = Present,
        On = Present,
        Alarm = Present,
        SetSinceLastReset = Present,
        Clear = Absent,
        Ok = Absent,
        NotInitialized = Inactive,
        Undefined = Inactive,
        Disabled = Masked
    }
}
