namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbDs3ConfigurationTx: the coupled setters.
    /// </summary>
    public interface IDbDs3ConfigurationTxCtrl : IDbDs3ConfigurationCoupledCtrl
    {
    }
}
