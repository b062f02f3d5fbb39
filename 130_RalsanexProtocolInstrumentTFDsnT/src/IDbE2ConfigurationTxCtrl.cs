namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbE2ConfigurationTx: the coupled setters.
    /// </summary>
    public interface IDbE2ConfigurationTxCtrl : IDbE2ConfigurationCoupledCtrl
    {
    }
}
