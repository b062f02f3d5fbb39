namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Higher order or lower order path
    /// </summary>
    internal enum HopLopType
    {
        /// <summary>
        /// Hop is higher order and Lop is lower order.
        /// </summary>
        Hop = 0,
        Lop = 1,
    }
}
