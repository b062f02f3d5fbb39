namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Receive-side E1 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbE1ConfigurationRx : IDbE1ConfigurationCoupled
    {
    }
}
