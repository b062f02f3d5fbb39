/*
 * Exception describing a failed server persistence operation with an error code, a reason and the
 * affected job. The shorter constructors chain into the full one and fill the missing values with
 * ServerPersistencyErrorReason.Unknown and Guid.Empty.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class ServerPersistencyException : Exception
    {
        #region
        public ServerPersistencyException(string message, ServerPersistencyErrorCode errorCode, ServerPersistencyErrorReason errorReason, Guid jobId)
        {
            // The text is kept only here; the base Message is not given it.
            ExceptionMessage = message;
            ErrorCode = errorCode;
            ErrorReason = errorReason;
            JobId = jobId;
            // JobName starts as an empty string, not null, and is the only property with a public
            // setter, so a caller that knows the job's name can add it later.
            JobName = String.Empty;
        }

        public ServerPersistencyException(string message, ServerPersistencyErrorCode errorCode, ServerPersistencyErrorReason errorReason)
            : this(message, errorCode, errorReason, Guid.Empty)
        {
        }        
        
        public ServerPersistencyException(string message, ServerPersistencyErrorCode errorCode)
            : this(message, errorCode, ServerPersistencyErrorReason.Unknown, Guid.Empty)
        {
        }
        #endregion

        #region Properties
        public string ExceptionMessage { get; private set; }

        public ServerPersistencyErrorCode ErrorCode { get; private set; }

        public ServerPersistencyErrorReason ErrorReason { get; private set; }

        public string JobName { get; set; }

        public Guid JobId { get; private set; }
        #endregion

    }

}
