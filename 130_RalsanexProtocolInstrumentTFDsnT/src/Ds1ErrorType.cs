namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible DS1 framing error types
    /// </summary>
    public enum Ds1ErrorType
    {
        /// <summary>
        /// FBIT errors
        /// </summary>
        Fbit,

        /// <summary>
        /// CRC6 errors
        /// </summary>
        Crc6,

        /// <summary>
        /// OOF errors
        /// </summary>
        Oof
    }
}
