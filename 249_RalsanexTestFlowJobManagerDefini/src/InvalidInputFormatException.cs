/*
 * Exception that keeps the rejected IIdentifierGeneratorInput for handlers; it sets no message, so
 * Exception.Message holds the runtime's default text.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class InvalidInputFormatException : Exception
    {

        #region Constructors
        public InvalidInputFormatException(IIdentifierGeneratorInput invalidInput)
        {
            IdentifierGeneratorInput = invalidInput;
        }
        #endregion
        public IIdentifierGeneratorInput IdentifierGeneratorInput { get; private set; }

    }
}
