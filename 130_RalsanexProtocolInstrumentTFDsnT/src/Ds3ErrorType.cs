namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible DS3 framing error types
    /// </summary>
    public enum Ds3ErrorType
    {
        /// <summary>
        /// CBIT errors
        /// </summary>
        Cbit,

        /// <summary>
        /// FBIT errors
        /// </summary>
        Fbit,

        /// <summary>
        /// PBIT errors
        /// </summary>
        Pbit,

        /// <summary>
        /// FEBE errors (C-bit parity only)
        /// </summary>
        Febe
    }
}
