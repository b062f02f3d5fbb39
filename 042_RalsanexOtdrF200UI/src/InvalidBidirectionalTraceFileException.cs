namespace Ralsanex.Otdr.F200.UI
{
    using System;
    using System.Runtime.Serialization;
    using Ralsanex.Kernos;

    /// <summary>
    /// The exception that is thrown when a matching bidirectional trace is not found for a given trace in a bidirectional zone.
    /// </summary>
    public class InvalidBidirectionalTraceFileException : HandledException
    {
        /// <summary>
        /// Contains the filename of the trace file that is unexpectedly not a bidirectional trace file.
        /// </summary>
        private string filename = string.Empty;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidBidirectionalTraceFileException"/> class.
        /// </summary>
        public InvalidBidirectionalTraceFileException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidBidirectionalTraceFileException"/> class.
        /// </summary>
        /// <param name="filename">The name of the file that isn't a Bidirectional file.</param>
        public InvalidBidirectionalTraceFileException(string filename)
            : base()
        {
            // Filename is never null: every constructor and the setter reject null, and the
            // default is empty.
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            // With this constructor the base message is the default, so Message builds its text
            // from the filename.
            this.filename = filename;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidBidirectionalTraceFileException"/> class.
        /// </summary>
        /// <param name="filename">The name of the file that isn't a Bidirectional file.</param>
        /// <param name="message">The message passed to the exception.</param>
        public InvalidBidirectionalTraceFileException(string filename, string message)
            : base(message)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            this.filename = filename;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidBidirectionalTraceFileException"/> class.
        /// </summary>
        /// <param name="message">A string that describes the exception. This string should be localized.</param>
        /// <param name="inner">The inner exception.</param>
        public InvalidBidirectionalTraceFileException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidBidirectionalTraceFileException"/> class.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected InvalidBidirectionalTraceFileException(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Null is checked here, but the base constructor has already received info by this
            // point.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Restores the filename.
            this.filename = info.GetString("filename");
        }
        #endregion Constructors

        #region GetObjectData
        /// <summary>
        /// Used when a serialization has to be performed.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The key must match the one read in the serialization constructor, or the filename is
            // lost on round trip.
            info.AddValue("filename", this.filename);

            // The filename is stored before the base data; both go into the same info.
            base.GetObjectData(info, context);
        }
        #endregion GetObjectData

        #region Property
        /// <summary>
        /// Gets or sets the filename of the trace file that is not a bidirectional trace file.
        /// </summary>
        /// <value>The filename of the trace file that is not a bidirectional trace file.</value>
        public string Filename
        {
            get { return this.filename; }
            set
            {
                // Keeps the never-null rule, which Message relies on when formatting.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.filename = value;
            }
        }

        /// <summary>
        /// Gets the base class and derived classes such as User exception a meaningful message.
        /// </summary>
        public override string Message
        {
            get
            {
                // Only when no custom message was given is the text built from the resource, with
                // the filename as its first format argument. The message-and-inner constructor
                // leaves the filename empty.
                if (this.DefaultMessage)
                {
                    return string.Format(Properties.Resources.MessageInvalidBidirectionalFileException, this.filename);
                }

                return base.Message;
            }
        }
        #endregion Property
    }
}
