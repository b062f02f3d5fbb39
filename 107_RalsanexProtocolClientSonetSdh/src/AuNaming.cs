namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// AU numbering formats
    /// </summary>
    public enum AuNaming
    {
        /// <summary>
        /// The number of letters is the number of mask fields.
        /// </summary>
        EDCBA = 0,
        DCBA = 1,
        CBA = 2,
        BA = 3,
        A = 4,
    }
}
