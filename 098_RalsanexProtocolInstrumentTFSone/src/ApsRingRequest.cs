namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Ring APS request (K1 bits 1 to 4).
    /// </summary>
    public enum ApsRingRequest
    {
        NoRequest,
        ReverseRequest,
        ExerciseRingSwitch,
        WaitToRestoreState,
        ManualSwitchEast,
        ManualSwitchWest,
        SignalDegradeEast,
        SignalDegradeWest,
        SFEast,
        SFWest,
        FDEast,
        FDEwest,
        ForcedSwitchEast,
        ForcedSwitchWest,
        LockoutOfProtection,
        ClearSwitchCommand
    }
}
