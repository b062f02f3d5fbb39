using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An exception to be thrown when sync data received from the server is invalid for
    /// the current version of store used.
    /// </summary>
    public class InCompatibleVersionException : Exception
    {
        /// <summary>
        /// Passes the message to the base, so Exception.Message holds it.
        /// </summary>
        public InCompatibleVersionException(string message)
            : base(message)
        {
        }
    }
}
