namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Ring APS operation mode.
    /// </summary>
    public enum ApsRingOperationMode
    {
        TwoFiberUnidirectional,
        TwoFiberUnidirectionalWithSwitchMessages,
        TwoFiberBiDirectionalPortSwitching,
        TwoFiberBiDirectionalPortSwitchingWithSwitchMessages,
        FourFiberBiDirectionalRingSpanSwitching,
        FourFiberBiDirectionalRingSpanSwitchingWithKBytesRelayMode,
        FourFiberBiDirectionalPortSwitching,
        FourFiberBiDirectionalPortSwitchingWithKBytesRelayMode
    }
}
