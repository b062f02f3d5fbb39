/*
 * Exception carrying only a message, which it passes to the base class.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class JobAlreadyInUseException : Exception
    {
        public JobAlreadyInUseException(string message)
            : base(message)
        {
        }
    }
}
