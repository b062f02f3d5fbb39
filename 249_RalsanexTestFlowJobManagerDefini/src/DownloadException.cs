using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class DownloadException : Exception
    {
        #region Constructors
        public DownloadException(string message)
            : base(message)
        {
            // The message goes into ExceptionMessage and to the base, so
            // Exception.Message shows the same text.
            ExceptionMessage = message;
        }
        #endregion

        #region Properties
        public string ExceptionMessage { get; private set; }
        #endregion
    }
}
