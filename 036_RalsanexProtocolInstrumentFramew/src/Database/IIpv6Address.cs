namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// An IPv6 address given as a string.
    /// </summary>
    public interface IIpv6Address : IProtocolAddress
    {
    }
}
