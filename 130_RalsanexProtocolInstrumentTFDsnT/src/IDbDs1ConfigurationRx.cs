namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Receive-side Ds1 settings: the coupled settings, nothing more.
    /// </summary>
    public interface IDbDs1ConfigurationRx : IDbDs1ConfigurationCoupled
    {
    }
}
