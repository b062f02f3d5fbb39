namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Linear APS architecture.
    /// </summary>
    public enum ApsLinearArchitecture
    {
        OnePlusOne,
        OnetoN
    }
}
