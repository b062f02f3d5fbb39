namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Zone priorities of the test application pages: the service pages take 3, as every other page builder of the
    /// Ethernet scenarios passes.
    /// </summary>
    public enum StratumLevel
    {
        Service = 3
    }
}
