namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Verdict
    /// </summary>
    public enum Verdict
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Diagnostic
        /// </summary>
        Diagnostic = 1,

        /// <summary>
        /// Fail
        /// </summary>
        Fail = 2,

        /// <summary>
        /// None
        /// </summary>
        None = 3,

        /// <summary>
        /// Not Done
        /// </summary>
        NotDone = 4,

        /// <summary>
        /// Pass
        /// </summary>
        Pass = 5,
    }
}
