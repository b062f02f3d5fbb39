using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A file of the job that the server does not hold.
    /// </summary>
    public class FileNotFoundOnServerException : Exception
    {
        public FileNotFoundOnServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
