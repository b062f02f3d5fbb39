namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Upstream Status
    /// </summary>
    public enum UpstreamStatus
    {
        /// <summary>
        /// Zero is Undefined, so a default value is neither Disabled nor Enabled.
        /// </summary>
        Undefined = 0,
        Disabled = 1,
        Enabled = 2,
    }
}
