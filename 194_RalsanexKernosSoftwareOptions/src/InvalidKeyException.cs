namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;
    using Ralsanex.Kernos.SoftwareOptions.Properties;

    /// <summary>
    /// The exception that is thrown when one of the option keys passed to the method is invalid because it is
    /// <c>null</c> or not a <c>String</c>.
    /// </summary>
    [Serializable]
    public class InvalidKeyException : Exception
    {
        /// <summary>
        /// Starts false, so constructors given a message report it unchanged. Only the
        /// parameterless and inner-exception-only constructors set it.
        /// </summary>
        private bool _defaultMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidKeyException"/> class.
        /// </summary>
        public InvalidKeyException()
        {
            _defaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidKeyException"/> class with the specified error message.
        /// </summary>
        /// <param name="message">The error message for this exception.</param>
        public InvalidKeyException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidKeyException"/> class with the specified exception as
        /// the innder exception and a default exception message.
        /// </summary>
        /// <param name="innerException">An exception that is the cause of the current exception.</param>
        public InvalidKeyException(Exception innerException) : base(String.Empty, innerException)
        {
            // The base is given an empty message. This flag makes Message return the resource text
            // instead of that empty string.
            _defaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidKeyException"/> class with the specified error messages
        /// and exception as the inner exception.
        /// </summary>
        /// <param name="message">The error message for this exception.</param>
        /// <param name="innerException">An exception that is the cause of the current exception.</param>
        public InvalidKeyException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Gets the error message that describes the exception.
        /// </summary>
        public override string Message
        {
            get
            {
                // The resource text is read on each access rather than stored, so an instance
                // using the default never exposes the text held by the base class.
                if(_defaultMessage)
                {
                    return Resources.InvalidKeyExceptionMessage;
                }

                return base.Message;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the exception has the default message assigned.
        /// </summary>
        protected bool DefaultMessage
        {
            get
            {
                return _defaultMessage;
            }

            // Lets a derived class switch to or from the resource message after construction.
            set
            {
                _defaultMessage = value;
            }
        }
    }
}
