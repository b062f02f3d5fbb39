namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration indicating the E0 suppression method
    /// </summary>
    public enum E0ZeroSuppressionMethod
    {
        /// <summary>
        /// Enumeration value when none is set
        /// </summary>
        None,

        /// <summary>
        /// Enumeration value when Jam8 is set
        /// </summary>
        Jam8,

        /// <summary>
        /// Unused enumeration value
        /// </summary>
        Unused1,

        /// <summary>
        /// Unused enumeration value
        /// </summary>
        Unused2
    }
}
