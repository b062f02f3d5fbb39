namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Receive-side E4 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbE4ConfigurationRx : IDbE4ConfigurationCoupled
    {
    }
}
