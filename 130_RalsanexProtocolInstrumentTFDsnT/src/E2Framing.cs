namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration containing all supported E2Framing types
    /// </summary>
    public enum E2Framing
    {
        /// <summary>
        /// Unframed
        /// </summary>
        Unframed,

        /// <summary>
        /// Framed
        /// </summary>
        Framed
    }
}
