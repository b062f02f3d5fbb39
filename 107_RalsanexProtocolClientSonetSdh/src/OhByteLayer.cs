namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Ensure that the manual assignment of numeric values remains meaningful
    public enum OhByteLayer
    {
        /// <summary>
        /// Values are fixed explicitly, so keep them when adding members.
        /// </summary>
        Rs = 0,
        Ms = 1,
        Hop = 2,
        Lop = 3
    }
}
