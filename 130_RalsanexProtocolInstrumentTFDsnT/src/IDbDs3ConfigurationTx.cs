namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Transmit-side Ds3 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbDs3ConfigurationTx : IDbDs3ConfigurationCoupled
    {
    }
}
