namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration containing all supported E4Framing types
    /// </summary>
    public enum E4Framing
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
