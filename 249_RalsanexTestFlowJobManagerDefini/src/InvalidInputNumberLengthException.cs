/*
 * Exception that keeps the IIdentifierGeneratorInput rejected for its number length; no message is
 * set, so Exception.Message holds default text.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class InvalidInputNumberLengthException : Exception
    {

        #region Constructors
        public InvalidInputNumberLengthException(IIdentifierGeneratorInput invalidInput)
        {
            IdentifierGeneratorInput = invalidInput;
        }
        #endregion
        public IIdentifierGeneratorInput IdentifierGeneratorInput { get; private set; }

    }
}
