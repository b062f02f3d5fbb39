using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos.Properties;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Represents the exception thrown when the file format is not supported.
    /// </summary>
    [Serializable]
    public class InvalidDataFormatException : Exception
    {
        /// <summary>
        /// See <see cref="P:DefaultMessage"/>
        /// </summary>
        private bool defaultMessage;

        /// <summary>
        /// See <see cref="P:FileName"/>
        /// </summary>
        private readonly string fileName = string.Empty;

        /// <summary>
        /// See <see cref="P:SupportedFileExtensions"/>
        /// </summary>
        private readonly string[] supportedFileExtensions;

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDataFormatException"/> class.
        /// </summary>
        public InvalidDataFormatException()
        {
            // Without a message argument the text is built from resources on each read of Message
            // instead of coming from the base class.
            defaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDataFormatException"/> class using the specified values.
        /// </summary>
        /// <param name="fileName">The name of the file that cannot be opened. </param>
        /// <param name="supportedFileExtensions">A list of supported file extensions. </param>
        public InvalidDataFormatException(string fileName, string[] supportedFileExtensions)
        {
            // Message builds its text from the file name only; the supported extensions are stored
            // for callers but never appear in the text.
            defaultMessage = true;
            // A null name is stored as empty, so FileName never returns null from this constructor
            // and Message falls back to the text without a file name.
            if (string.IsNullOrEmpty(fileName))
            {
                this.fileName = string.Empty;
            }
            else
            {
                this.fileName = fileName;
            }

            // The array is kept by reference, so later changes by the caller show through
            // SupportedFileExtensions, and null is kept as null.
            this.supportedFileExtensions = supportedFileExtensions;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDataFormatException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The description why format is invalid.</param>
        public InvalidDataFormatException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDataFormatException"/> class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The description why format is invalid. </param>
        /// <param name="inner">The exception that is the cause of the current exception. If the
        /// innerException parameter is not a null reference (Nothing in Visual Basic),
        /// the current exception is raised in a catch block that handles the inner exception.
        /// </param>
        public InvalidDataFormatException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDataFormatException"/> class with serialized data.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> that holds the serialized data associated with the exception.</param>
        /// <param name="context">An object that describes the source or destination of the serialized data.</param>
        [CLSCompliant(false)]
        protected InvalidDataFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This check runs after the base constructor has already read from info, so it only
            // guards the reads that follow.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The three keys must match the names written in GetObjectData, or deserialization
            // throws for a missing entry.
            defaultMessage = info.GetBoolean("defaultMessage");
            fileName = info.GetString("fileName");
            supportedFileExtensions = (string[])info.GetValue("supportedFileExtensions", typeof(string[]));
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The base data is added first so Exception's own fields survive the round trip next
            // to the three added values.
            base.GetObjectData(info, context);
            info.AddValue("defaultMessage", defaultMessage);
            info.AddValue("fileName", fileName);
            // A null array is written as null and restored as null by the deserialization
            // constructor.
            info.AddValue("supportedFileExtensions", supportedFileExtensions);
        }

        /// <summary>
        /// Gets or sets the default message.
        /// </summary>
        /// <value>True if <see cref="P:Message"/> returns an internal message, false otherwise.</value>
        protected bool DefaultMessage
        {
            get
            {
                return defaultMessage;
            }

            set
            {
                defaultMessage = value;
            }
        }

        /// <summary>
        /// Gets the name of the file that cannot be opened.
        /// </summary>
        /// <value>The name of the file that cannot be opened.</value>
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Gets a list of supported file extensions.
        /// </summary>
        /// <value>A list of supported file extensions.</value>
        public string[] SupportedFileExtensions
        {
            get
            {
                return supportedFileExtensions;
            }
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        /// <returns>
        /// The error message that explains the reason for the invalid data format. This message takes into account the "CA1303: Do not pass literals as localized parameters" rule.
        /// If the <see cref="P:DefaultMessage"/> is false, than returns the base class message (Message property value inherited from <see cref="Exception"/>).
        /// </returns>
        public override string Message
        {
            get
            {
                // Constructors that take a message leave this false, so their text is returned
                // unchanged.
                if (defaultMessage)
                {
                    // An empty name gives the general text; otherwise the name fills the format
                    // placeholder, for example "data.xyz" becomes part of the resource text.
                    if (string.IsNullOrEmpty(fileName))
                    {
                        return Resources.InvalidDataFormatExceptionMessage;
                    }

                    // The current culture is used for formatting, and the resource string must
                    // hold a placeholder for the name.
                    return string.Format(Resources.InvalidDataFormatExceptionMessageFileName, fileName);
                }

                return base.Message;
            }
        }
    }
}
