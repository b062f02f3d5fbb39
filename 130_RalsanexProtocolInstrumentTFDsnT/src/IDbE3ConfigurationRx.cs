namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Receive-side E3 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbE3ConfigurationRx : IDbE3ConfigurationCoupled
    {
    }
}
