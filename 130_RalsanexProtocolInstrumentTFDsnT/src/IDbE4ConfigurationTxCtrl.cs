namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbE4ConfigurationTx: the coupled setters.
    /// </summary>
    public interface IDbE4ConfigurationTxCtrl : IDbE4ConfigurationCoupledCtrl
    {
    }
}
