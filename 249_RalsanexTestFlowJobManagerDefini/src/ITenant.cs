namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// These are the tenant parameters.
    /// </summary>
    public interface ITenant
    {
        /// <summary>
        /// Display name for the user; AccountName is what login uses.
        /// </summary>
        string AccountDisplayName { get; set; }
        string AccountName { get; set; }
    }
}
