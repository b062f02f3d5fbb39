namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible E3 framing error types
    /// </summary>
    public enum E3ErrorType
    {
        /// <summary>
        /// Fas errors
        /// </summary>
        Fas
    }
}
