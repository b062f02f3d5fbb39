namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbE1ConfigurationRx: the coupled setters.
    /// </summary>
    public interface IDbE1ConfigurationRxCtrl : IDbE1ConfigurationCoupledCtrl
    {
    }
}
