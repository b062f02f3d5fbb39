namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Transmit-side E3 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbE3ConfigurationTx : IDbE3ConfigurationCoupled
    {
    }
}
