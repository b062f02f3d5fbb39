// The cursor error of the OTDR event tools that the OLM analysis (208) throws, joined from the same class of 247.
using System;
using System.Globalization;
using System.Linq;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// The exception that is thrown when cursors are inverted.
    /// </summary>
    [Serializable]
    public class InvertedCursorException : Exception
    {
        #region private field declarations

        /// <summary>
        /// Set when no message was supplied, so Message comes from the resource table.
        /// </summary>
        private bool defaultMessage;

        private char firstCursor;

        private char secondCursor;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the InvertedCursorException class.
        /// </summary>
        public InvertedCursorException()
        {
            DefaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the InvertedCursorException class with a specified cursors.
        /// </summary>
        /// <param name="firstCursor">The first cursor that is inverted.</param>
        /// <param name="secondCursor">The second cursor that is inverted.</param>
        public InvertedCursorException(char firstCursor, char secondCursor)
        {
            // The cursor letters are only used if both are non-zero characters.
            DefaultMessage = true;
            this.firstCursor = firstCursor;
            this.secondCursor = secondCursor;
        }

        /// <summary>
        /// Initializes a new instance of the InvertedCursorException class with a specified error message.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public InvertedCursorException(string message)
            : base(message)
        {
            // A null message selects the resource message; an empty one is kept as given.
            if (message == null)
            {
                DefaultMessage = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the InvertedCursorException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public InvertedCursorException(string message, Exception inner)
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
        /// Gets first inverted cursor.
        /// </summary>
        /// <value>The first inverted cursor.</value>
        public char FirstCursor
        {
            get { return firstCursor; }
        }

        /// <summary>
        /// Gets second inverted cursor.
        /// </summary>
        /// <value>The second inverted cursor.</value>
        public char SecondCursor
        {
            get { return secondCursor; }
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
                    // '\0' marks a cursor that was not given; then the letterless resource text is
                    // used.
                    if (firstCursor != '\0' && secondCursor != '\0')
                    {
                        return string.Format(CultureInfo.CurrentCulture,
                            Properties.Resources.InvertedCursorExceptionExceptionMessageCursorsLetter, firstCursor, secondCursor);
                    }
                    return Properties.Resources.InvertedCursorExceptionExceptionMessage;
                }
                return base.Message;
            }
        }

        #endregion

    }
}
