namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible E4 framing error types
    /// </summary>
    public enum E4ErrorType
    {
        /// <summary>
        /// Fas errors
        /// </summary>
        Fas
    }
}
