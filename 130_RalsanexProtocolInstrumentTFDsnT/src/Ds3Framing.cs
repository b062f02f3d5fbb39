namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration to describe the DS3 Framing type.
    /// </summary>
    public enum Ds3Framing
    {
        /// <summary>
        /// Unframed
        /// </summary>
        Unframed,

        /// <summary>
        /// M13
        /// </summary>
        M13,

        /// <summary>
        /// C Bit Parity
        /// </summary>
        CBitParity
    } ;
}
