namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration containing all supported E1Framing types
    /// </summary>
    public enum E1Framing
    {
        /// <summary>
        /// Unframed
        /// </summary>
        Unframed = 0,

        /// <summary>
        /// Pcm30
        /// </summary>
        Pcm30 = 1,

        /// <summary>
        /// Pcm31
        /// </summary>
        Pcm31 = 3,

        /// <summary>
        /// Pcm30+Crc4
        /// </summary>
        Pcm30Crc4 = 2,

        /// <summary>
        /// Pcm31+Crc4
        /// </summary>
        Pcm31Crc4 = 4
    }
}
