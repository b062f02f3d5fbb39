namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Bandwidth rate of an Ethernet stream.
    /// </summary>
    public interface IBandwidthRateContainerEth : IBandwidthRateContainerBase
    {
    }
}
