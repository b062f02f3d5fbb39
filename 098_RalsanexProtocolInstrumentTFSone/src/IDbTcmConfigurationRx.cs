namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Receive-side TCM configuration; adds nothing to the coupled one.
    /// </summary>
    public interface IDbTcmConfigurationRx : IDbTcmConfigurationCoupled
    {
    }
}
