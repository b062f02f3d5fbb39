using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class OperationNotAllowedException : Exception
    {
        #region Constructors
        public OperationNotAllowedException(string message)
        {
            // As with DownloadException, Exception.Message does not contain this text.
            ExceptionMessage = message;
        }
        #endregion

        #region Properties
        public string ExceptionMessage { get; private set; }
        #endregion
    }
}
