namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Transmit-side E4 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbE4ConfigurationTx : IDbE4ConfigurationCoupled
    {
    }
}
