namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Write side of optical receive configuration: the coupled setters.
    /// </summary>
    public interface IDbOpConnConfigurationRxCtrl : IDbOpConnConfigurationCoupledCtrl
    {
    }
}
