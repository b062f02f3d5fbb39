namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Whether the K1/K2 bytes carry linear or ring APS.
    /// </summary>
    public enum ApsSwitchingMode
    {
        Linear,
        Ring
    }
}
