namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Ensure that the manual assignment of numeric values remains meaningful
    public enum SonetSdhMode
    {
        /// <summary>
        /// Sonet is 0 and is the default value, and Other is neither of the two.
        /// </summary>
        Sonet = 0,
        Sdh = 1,
        Other = 2
    }
}
