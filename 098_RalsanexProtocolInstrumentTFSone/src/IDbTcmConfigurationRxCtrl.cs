namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Write side of IDbTcmConfigurationRx.
    /// </summary>
    public interface IDbTcmConfigurationRxCtrl : IDbTcmConfigurationCoupledCtrl
    {
    }
}
