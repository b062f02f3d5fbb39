/*
 * Exception carrying only a message; the base constructor receives it, so Exception.Message
 * returns that text.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// NullValueException
    /// </summary>
    public class NullValueException : Exception
    {
        #region Constructors
        public NullValueException(string message)
            : base(message)
        {
        }
        #endregion
    }
}
