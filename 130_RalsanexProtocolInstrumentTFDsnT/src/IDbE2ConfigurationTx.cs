namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Transmit-side E2 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbE2ConfigurationTx : IDbE2ConfigurationCoupled
    {
    }
}
