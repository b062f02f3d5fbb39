namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Linear APS request (K1 bits 1 to 4).
    /// </summary>
    public enum ApsLinearRequest
    {
        NoRequest,
        Do_Not_Revert,
        ReverseRequest,
        WaitToRestoreState,
        ManualSwitchChannel,
        ManualSwitchPort,
        SignalDegradeChannelOrRevertive,
        SignalDegradePort,
        SFChannel,
        SFPort,
        SignalFailPort,
        SignalFailPortHoldOff,
        ForcedSwitchChannel,
        ForcedSwitchPort,
        LockoutOfProtection,
        ClearSwitchCommand
    }
}
