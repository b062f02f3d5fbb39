/*
 * Exception keeping its text only in ExceptionMessage; the base gets no message, so
 * Exception.Message shows the runtime's default text.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class SyncEntityUpdateException : Exception
    {
        #region Constructors
        public SyncEntityUpdateException(string message)
        {
            ExceptionMessage = message;

        }
        #endregion

        #region Properties
        public string ExceptionMessage { get; private set; }
        #endregion

    }
}
