namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbDs3ConfigurationRx: the coupled setters.
    /// </summary>
    public interface IDbDs3ConfigurationRxCtrl : IDbDs3ConfigurationCoupledCtrl
    {
    }
}
