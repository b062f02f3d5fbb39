namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible E1 error types
    /// </summary>
    public enum E1ErrorType
    {
        /// <summary>
        /// E-Bit errors
        /// </summary>
        EBit,

        /// <summary>
        /// CRC4 errors
        /// </summary>
        Crc4,

        /// <summary>
        /// Both Bit and Frame alignment Errors
        /// </summary>
        Fas
    }
}
