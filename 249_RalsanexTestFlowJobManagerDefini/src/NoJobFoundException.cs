/*
 * Exception that keeps no data; the job id given to the constructor is not stored.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class NoJobFoundException : Exception
    {

        #region Constructors
        public NoJobFoundException(Guid jobId)
        {
        }
        #endregion


    }
}
