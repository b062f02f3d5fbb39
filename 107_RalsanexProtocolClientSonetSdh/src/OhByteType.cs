namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Ensure that the manual assignment of numeric values remains meaningful
    public enum OhByteType
    {
        /// <summary>
        /// Generic is 0, so a default-initialised value is Generic.
        /// </summary>
        Generic = 0,
        S1 = 1,
        H1 = 2,
        G1 = 3,
        V5 = 4
    }
}
