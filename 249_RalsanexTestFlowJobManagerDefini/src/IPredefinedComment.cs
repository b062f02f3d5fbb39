namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface returns the category and the predefined comment of a user.
    /// </summary>
    public interface IPredefinedComment : ISynchroObject
    {
        /// <summary>
        /// Read-only view of a predefined comment, grouped under a category string.
        /// </summary>
        string Category { get; }
        string Comment { get; }
    }
}
