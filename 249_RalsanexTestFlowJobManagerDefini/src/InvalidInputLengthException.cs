/*
 * Exception that keeps the IIdentifierGeneratorInput rejected for its length; no message is set,
 * so Exception.Message shows the runtime's default text.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class InvalidInputLengthException : Exception
    {

        #region Constructors
        public InvalidInputLengthException(IIdentifierGeneratorInput invalidInput)
        {
            IdentifierGeneratorInput = invalidInput;
        }
        #endregion
        public IIdentifierGeneratorInput IdentifierGeneratorInput { get; private set; }

    }
}
