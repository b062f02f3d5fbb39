namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbE3ConfigurationRx: the coupled setters.
    /// </summary>
    public interface IDbE3ConfigurationRxCtrl : IDbE3ConfigurationCoupledCtrl
    {
    }
}
