/*
 * Exception carrying only a message, which is passed to the base, so Exception.Message returns it.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class ComponentAlreadyRegisteredException : Exception
    {
        public ComponentAlreadyRegisteredException(string message)
            : base(message)
        {
        }
    }
}
