namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Represents a class that stores constant values named for their associated
    /// log catgegories.
    /// </summary>
    public static class LogCategories
    {
        /// <summary>
        /// The category for the Job log.
        /// </summary>
        public const string Job = "Job";
        /// <summary>
        /// The category for the User log.
        /// </summary>
        public const string User = "User";
    }
}
