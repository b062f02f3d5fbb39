using System;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// The exception that is thrown by the RALVONO solver.
    /// </summary>
    [Serializable]
    public class RalvonoSolverException : Exception
    {
        #region private declaration

        /// <summary>
        /// if true, Message is the message from the exception message table,
        /// otherwise, Message is the message supplied by the exception constructor.
        /// </summary>
        private bool defaultMessage;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the RalvonoSolverException class.
        /// </summary>
        public RalvonoSolverException()
        {
            DefaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the RalvonoSolverException
        /// class with a specified error message.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public RalvonoSolverException(string message)
            : base(message)
        {
            if (message == null)
            {
                DefaultMessage = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the RalvonoSolverException
        /// class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public RalvonoSolverException(string message, Exception inner)
            : base(message, inner)
        {
            if (message == null)
            {
                DefaultMessage = true;
            }
        }

        #endregion constructors

        #region public and protected members

        /// <summary>
        /// If true, Message is the message from the exception message table,
        /// otherwise, Message is the message supplied by the exception constructor.
        /// </summary>
        protected bool DefaultMessage
        {
            get { return defaultMessage; }
            set { defaultMessage = value; }
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        /// <value>An error message that describes the current exception.</value>
        public override string Message
        {
            get
            {
                if (defaultMessage)
                {
                    // Used when the exception was raised without a message.
                    return Properties.Resources.RalvonoSolverExceptionMessage;
                }
                return base.Message;
            }
        }

        #endregion
    }
}
