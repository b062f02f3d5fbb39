/*
 * Exception carrying only a message, which it passes to the base class.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class DuplicateEntityException : Exception
    {
        public DuplicateEntityException(string message)
            : base(message)
        {
        }
    }
}
