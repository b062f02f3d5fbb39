/*
 * Exception carrying only a message, which it passes to the base.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class InvalidIdException : Exception
    {
        public InvalidIdException(string message)
            : base(message)
        {
        }
    }
}
