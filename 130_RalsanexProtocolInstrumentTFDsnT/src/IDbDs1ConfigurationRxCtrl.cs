namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbDs1ConfigurationRx: the coupled setters.
    /// </summary>
    public interface IDbDs1ConfigurationRxCtrl : IDbDs1ConfigurationCoupledCtrl
    {
    }
}
