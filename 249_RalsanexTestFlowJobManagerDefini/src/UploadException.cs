/*
 * Exception storing its text only in ExceptionMessage; the parameterless base constructor leaves
 * Exception.Message at the runtime default.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class UploadException : Exception
    {
        #region Constructors
        public UploadException(string message)
        {
            ExceptionMessage = message;
        }
        #endregion

        #region Properties
        public string ExceptionMessage { get; private set; }
        #endregion
    }
}
