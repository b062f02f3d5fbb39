namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Validity
    /// </summary>
    public enum Validity : byte
    {
        /// <summary>
        /// Valid
        /// </summary>
        Valid,

        /// <summary>
        /// Invalid
        /// </summary>
        Invalid,

        /// <summary>
        /// Overrange
        /// </summary>
        Overrange,

        /// <summary>
        /// Underrange
        /// </summary>
        Underrange,
    }
}
