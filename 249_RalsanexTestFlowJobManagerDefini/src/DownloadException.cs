using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class DownloadException : Exception
    {
        #region Constructors
        public DownloadException(string message)
        {
            // The message goes only into ExceptionMessage and not to the base, so
            // Exception.Message shows the default text.
            ExceptionMessage = message;
        }
        #endregion

        #region Properties
        public string ExceptionMessage { get; private set; }
        #endregion
    }
}
