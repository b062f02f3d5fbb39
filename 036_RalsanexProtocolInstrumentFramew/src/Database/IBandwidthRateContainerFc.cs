namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Bandwidth rate of a Fibre Channel stream.
    /// </summary>
    public interface IBandwidthRateContainerFc : IBandwidthRateContainerBase
    {
    }
}
