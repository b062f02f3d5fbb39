namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Optical receive configuration: the coupled settings, nothing more.
    /// </summary>
    public interface IDbOpConnConfigurationRx : IDbOpConnConfigurationCoupled
    {
    }
}
