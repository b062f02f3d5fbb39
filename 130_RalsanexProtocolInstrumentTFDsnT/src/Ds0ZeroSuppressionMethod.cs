namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration indicating the DS0 suppression method
    /// </summary>
    public enum Ds0ZeroSuppressionMethod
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
        /// Enumeration value when GTE is set
        /// </summary>
        Gte,

        /// <summary>
        /// Enumeration value when Bell is set
        /// </summary>
        Bell
    }
}
