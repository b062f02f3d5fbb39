namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Write side of IDbE2ConfigurationRx: the coupled setters.
    /// </summary>
    public interface IDbE2ConfigurationRxCtrl : IDbE2ConfigurationCoupledCtrl
    {
    }
}
