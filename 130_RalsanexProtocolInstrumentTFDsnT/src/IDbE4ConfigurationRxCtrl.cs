namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbE4ConfigurationRx: the coupled setters.
    /// </summary>
    public interface IDbE4ConfigurationRxCtrl : IDbE4ConfigurationCoupledCtrl
    {
    }
}
