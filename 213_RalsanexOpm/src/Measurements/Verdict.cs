namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Applied result on a measurement (e.g. whether it passed)
    /// </summary>
    public enum Verdict
    {
        /// <summary>
        /// Zero is Unknown, distinct from NotDone and None.
        /// </summary>
        Unknown = 0,
        Diagnostic,
        Fail,
        None,
        NotDone,
        Pass
    }
}
