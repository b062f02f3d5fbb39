using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// SaveAndLoadException class
    /// </summary>
    [Serializable]
    public class SaveAndLoadException : NonFatalBaseException
    {

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public SaveAndLoadException()
            : base()
        {
            // no action
        }

        /// <summary>
        /// Constructor that accepts the exception message
        /// </summary>
        /// <param name="message">The exception message</param>
        public SaveAndLoadException(string message)
            : base(message)
        {
            // no action
        }

        /// <summary>
        /// Constructor that accepts the exception message and reference to the inner exception that
        /// is the cause of this exception
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">The exception that is the cause of the current exception</param>
        public SaveAndLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
            // no action
        }

        /// <summary>
        /// Constructor that accepts serialization context information
        /// </summary>
        /// <param name="info">The serialization information</param>
        /// <param name="context">The streaming context</param>
        protected SaveAndLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // no action
        }

        #endregion 
    }
}
