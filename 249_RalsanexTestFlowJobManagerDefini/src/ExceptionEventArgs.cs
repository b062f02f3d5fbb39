/*
 * Event arguments wrapping one exception, typed by T so handlers can read the concrete exception
 * without casting.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class ExceptionEventArgs<T> : EventArgs where T : Exception
    {
        public ExceptionEventArgs(T ex)
        {
            InnerException = ex;
        }

        public T InnerException { get; private set; }
    }
}
