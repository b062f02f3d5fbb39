namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Traffic direction
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Both means Tx and Rx together.
        /// </summary>
        Tx = 0,
        Rx = 1,
        Both = 2,
    }
}
