namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Write side of IDbTcmConfigurationTx.
    /// </summary>
    public interface IDbTcmConfigurationTxCtrl : IDbTcmConfigurationCoupledCtrl
    {
    }
}
