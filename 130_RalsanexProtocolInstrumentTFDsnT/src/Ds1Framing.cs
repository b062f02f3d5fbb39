namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration containing all supported Ds1Framing types
    /// </summary>
    public enum Ds1Framing
    {
        /// <summary>
        /// Unframed
        /// </summary>
        Unframed,

        /// <summary>
        /// Super frame format
        /// </summary>
        Superframe,

        /// <summary>
        /// Extended Super frame format
        /// </summary>
        ExtendedSuperframe,

        /// <summary>
        /// Signalling link control
        /// </summary>
        Slc96,

        /// <summary>
        /// T1-DALY
        /// </summary>
        T1Daly
    }
}
