namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Validity of a measurement
    /// </summary>
    public enum Validity : byte
    {
        /// <summary>
        /// Only Valid (zero) should be displayed as a number.
        /// </summary>
        Valid = 0,
        Invalid,
        Overrange,
        Underrange,
        NotMeasured,
        Ok = Valid,
        LowOver = Underrange,
        HighOver = Overrange,
        Normal = Valid, NoLight = Underrange, OcpLowFalling = Underrange, OcpLowRising = Overrange, OverRange = Overrange, UnderRange = Underrange, OutOfRange = Overrange, NegativeOutOfRange = Underrange, Mismatch = Invalid
    }
}
