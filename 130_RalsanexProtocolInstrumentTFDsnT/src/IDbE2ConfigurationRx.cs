namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Receive-side E2 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbE2ConfigurationRx : IDbE2ConfigurationCoupled
    {
    }
}
