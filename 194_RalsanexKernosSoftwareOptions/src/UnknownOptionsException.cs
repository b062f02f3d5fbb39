namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.SoftwareOptions.Properties;

    /// <summary>
    /// The exception that is thrown when one or more of the supplied <c>Option</c> objects have names that do not map
    /// to any <c>OptionName</c> values.
    /// </summary>
    [Serializable]
    public class UnknownOptionsException : Exception
    {
        /// <summary>
        /// The list is held by reference, not copied, so later changes the caller makes to it show
        /// through UnknownOptionNames. It is null when the parameterless or either protected
        /// constructor is used.
        /// </summary>
        private readonly IList<string> _unknownOptionNames;
        /// <summary>
        /// Stays false unless a constructor without a message parameter sets it. A supplied
        /// message, even an empty one, is then returned instead of the resource text.
        /// </summary>
        private bool _defaultMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownOptionsException"/> class.
        /// </summary>
        public UnknownOptionsException()
        {
            // No names are recorded here, so UnknownOptionNames stays null.
            _defaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownOptionsException"/> class with a reference to the
        /// option names for the options that are not known.
        /// </summary>
        /// <param name="unknownOptionNames">The <c>IList</c> of <c>String</c>s that represent the option names that
        /// are not known.</param>
        public UnknownOptionsException(IList<string> unknownOptionNames)
        {
            _defaultMessage = true;
            // The list is checked neither for null nor for being empty. Whatever is passed is
            // returned as given.
            _unknownOptionNames = unknownOptionNames;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownOptionsException"/> class with a reference to the
        /// option names for the options that are not known and a specified error message.
        /// </summary>
        /// <param name="unknownOptionNames">The <c>IList</c> of <c>String</c>s that represent the option names that
        /// are not known.</param>
        /// <param name="message">The error message for this exception.</param>
        public UnknownOptionsException(IList<string> unknownOptionNames, string message) : base(message)
        {
            _unknownOptionNames = unknownOptionNames;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownOptionsException"/> class with a reference to the
        /// option names for the options that are not known and the specified exception as the innder exception.
        /// </summary>
        /// <param name="unknownOptionNames">The <c>IList</c> of <c>String</c>s that represent the option names that
        /// are not known.</param>
        /// <param name="innerException">An exception that is the cause of the current exception.</param>
        public UnknownOptionsException(IList<string> unknownOptionNames, Exception innerException) : base(
            String.Empty, innerException)
        {
            // The empty string goes to the base only so the inner exception can be passed. This
            // flag keeps that empty text from becoming the message.
            _defaultMessage = true;
            _unknownOptionNames = unknownOptionNames;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownOptionsException"/> class with a reference to the
        /// option names for the options that are not known and the specified error message and exception as the inner
        /// exception.
        /// </summary>
        /// <param name="unknownOptionNames">The <c>IList</c> of <c>String</c>s that represent the option names that
        /// are not known.</param>
        /// <param name="message">The error message for this exception.</param>
        /// <param name="innerException">An exception that is the cause of the current exception.</param>
        public UnknownOptionsException(IList<string> unknownOptionNames, string message, Exception innerException)
            : base(message, innerException)
        {
            _unknownOptionNames = unknownOptionNames;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownOptionsException"/> class with a message to show as the
        /// error message. This constructor is protected in order to block calls to it as the option names that are not
        /// known are unknown and a reference to that list should be supplied so that calls can programatically
        /// determine the options that were unknown. Calls to this constructor should be made to
        /// <see cref="UnknownOptionsException(IList{string}, string)"/>
        /// </summary>
        /// <param name="message">The error message for this exception.</param>
        protected UnknownOptionsException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownOptionsException"/> class with a message to show as the
        /// error message and a reference to the inner exception that is the cause of this <c>Exception</c> to be
        /// thrown. This constructor is protected in order to block calls to it as the option names that are not known
        /// are unknown and a reference to that list should be supplied so that calls can programatically determine the
        /// options that were unknown. Calls to this constructor should be made to
        /// <see cref="UnknownOptionsException(IList{string}, string, Exception)"/>
        /// </summary>
        /// <param name="message">The error message for this exception.</param>
        /// <param name="innerException">An exception that is the cause of the current exception.</param>
        protected UnknownOptionsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Gets the option names for the options that are unknown.
        /// </summary>
        public IList<string> UnknownOptionNames
        {
            get
            {
                // May be null, so callers must check before enumerating.
                return _unknownOptionNames;
            }
        }

        /// <summary>
        /// Gets the error message that describes the exception.
        /// </summary>
        public override string Message
        {
            get
            {
                // As in InvalidKeyException, the flag decides whether the resource text or the
                // stored text is returned.
                if(_defaultMessage)
                {
                    return Resources.UnknownOptionsExceptionMessage;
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

            // Derived classes can reach the message-only protected constructors, and can turn the
            // resource message on or off here.
            set
            {
                _defaultMessage = value;
            }
        }
    }
}
