namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbE3ConfigurationTx: the coupled setters.
    /// </summary>
    public interface IDbE3ConfigurationTxCtrl : IDbE3ConfigurationCoupledCtrl
    {
    }
}
