namespace Ralsanex.TestFlow.Utility.Network
{
    /// <summary>
    /// Kind of link a network adapter uses.
    /// </summary>
    public enum ConnectionType
    {
        Unknown = 0,
        Wired = 1,
        Wireless = 2
    }
}
