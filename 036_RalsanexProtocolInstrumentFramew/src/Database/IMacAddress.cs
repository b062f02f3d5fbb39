namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// A MAC address given as a string.
    /// </summary>
    public interface IMacAddress : IProtocolAddress
    {
    }
}
