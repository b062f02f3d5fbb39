namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration containing all supported E3Framing types
    /// </summary>
    public enum E3Framing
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
