namespace Ralsanex.TestFlow.JobManager.Client
{
    using Definitions;

    /// <summary>
    /// Defines the class for S3Options
    /// </summary>
    public sealed class TFSOptions : ITFSOptions
    {
        /// <summary>
        /// Performs the copy operation.
        /// </summary>
        /// <returns>
        /// A copy of the object
        /// </returns>
        public ITFSOptions Copy()
        {
            // Returns a new instance. There is no state to carry over.
            return new TFSOptions();
        }
    }
}
