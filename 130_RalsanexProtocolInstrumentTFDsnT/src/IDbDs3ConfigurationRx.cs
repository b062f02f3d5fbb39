namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Receive-side Ds3 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbDs3ConfigurationRx : IDbDs3ConfigurationCoupled
    {
    }
}
