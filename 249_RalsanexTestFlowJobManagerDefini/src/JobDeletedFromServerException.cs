/*
 * Exception with no message or data; its type alone names the condition.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class JobDeletedFromServerException : Exception
    {

        #region Constructors
        public JobDeletedFromServerException()
        {
        }
        #endregion
    }
}
