/*
 * Mutable result holder for an executed action: a success flag and the exception, if any; they
 * default to false and null.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public class ActionExecutionResults
    {
        private bool m_executionSuccessful;
        private Exception m_exception;

        public bool ExecutionSuccessful
        {
            get { return m_executionSuccessful; }
            set { m_executionSuccessful = value; }
        }

        public Exception Exception
        {
            get { return m_exception; }
            set { m_exception = value; }
        }
    }
}
