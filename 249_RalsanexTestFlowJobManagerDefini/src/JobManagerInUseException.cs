using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// The exception that is thrown for errors related to misuse of the JobManager.
    /// </summary>
    public class JobManagerInUseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobManagerInUseException"/> class.
        /// </summary>
        /// <param name="message">A string that contains the message that indicates the reason the exception occurred.</param>
        public JobManagerInUseException(string message) : base(message)
        {
            // Do nothing.
        }
    }
}
