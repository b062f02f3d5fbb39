/*
 * Exception carrying only a message, which it passes to the base class.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class JobMangerInUseException : Exception
    {
        public JobMangerInUseException(string message)
            : base(message)
        {
        }
    }
}
