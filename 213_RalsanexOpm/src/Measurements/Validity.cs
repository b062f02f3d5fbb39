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
        NotMeasured
    }
}
