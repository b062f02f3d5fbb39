/*
 * Exception that keeps caller-supplied text in its own ExceptionMessage property, which is
 * read-only from outside after construction; handlers read that property for the text.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class OperationNotAllowedException : Exception
    {
        #region Constructors
        public OperationNotAllowedException(string message)
        {
            // Exception.Message does not contain this text.
            ExceptionMessage = message;
        }
        #endregion

        #region Properties
        public string ExceptionMessage { get; private set; }
        #endregion
    }
}
