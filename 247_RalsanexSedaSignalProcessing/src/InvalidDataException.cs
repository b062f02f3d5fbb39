using System;
using System.Globalization;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// The exception that is thrown when the data is invalid.
    /// </summary>
    [Serializable]
    public class InvalidDataException : Exception
    {
        #region private field declarations

        /// <summary>
        /// Set when no message was supplied, so Message comes from the resource table.
        /// </summary>
        private bool defaultMessage;

        private readonly string name;

        private readonly object value;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the InvalidDataException class.
        /// </summary>
        public InvalidDataException()
        {
            DefaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the InvalidDataException class with a specified error message.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public InvalidDataException(string message)
            : base(message)
        {
            // A null message selects the resource message; an empty one is kept as given.
            if (message == null)
            {
                DefaultMessage = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the InvalidDataException class with a specified parameter.
        /// </summary>
        /// <param name="name">The name of the parameter that contains the invalid value.</param>
        /// <param name="value">Invalid value.</param>
        public InvalidDataException(string name, object value)
        {
            // This overload always uses the formatted resource message built from name and value.
            DefaultMessage = true;
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the InvalidDataException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public InvalidDataException(string message, Exception inner)
            : base(message, inner)
        {
            if (message == null)
            {
                DefaultMessage = true;
            }
        }

        #endregion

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
        /// Gets the name of the parameter (invalid data) that causes this exception.
        /// </summary>
        /// <value>The name of the invalid data parameter.</value>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the value of the parameter with the name <code>Name</code> (invalid data) that causes this exception.
        /// </summary>
        /// <value>The value of the invalid data parameter.</value>
        public object Value
        {
            get { return value; }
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
                    // Without a name only the generic resource text is shown.
                    if (string.IsNullOrEmpty(name))
                    {
                        return Properties.Resources.InvalidDataExceptionMessage;
                    }
                    // Formats with the current culture, so the value's text follows the user's
                    // locale.
                    return string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.InvalidDataExceptionMessageNameValue, name, value);
                }
                return base.Message;
            }
        }

        #endregion

    }
}
