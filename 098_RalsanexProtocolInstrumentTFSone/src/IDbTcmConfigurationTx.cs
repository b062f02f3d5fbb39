namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Transmit-side TCM configuration; adds nothing to the coupled one.
    /// </summary>
    public interface IDbTcmConfigurationTx : IDbTcmConfigurationCoupled
    {
    }
}
