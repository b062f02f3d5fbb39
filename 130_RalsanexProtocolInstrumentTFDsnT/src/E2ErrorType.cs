namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible E2 framing error types
    /// </summary>
    public enum E2ErrorType
    {
        /// <summary>
        /// Fas errors
        /// </summary>
        Fas
    }
}
