namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// An IPv4 address given as a string.
    /// </summary>
    public interface IIpv4Address : IProtocolAddress
    {
    }
}
