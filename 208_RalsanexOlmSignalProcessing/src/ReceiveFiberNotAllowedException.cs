using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.SignalProcessing.Properties;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// The exception that is thrown when a HRD measurement was performed 
    /// with the receive fiber in while it is not set to be used.
    /// </summary>
    /// <remarks>
    /// The reason for this exception is to prevent the instrument from
    /// effectively losing the receive fiber.
    /// </remarks>
    [Serializable]
    public class ReceiveFiberNotAllowedException : UnableToMeasureException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiveFiberNotAllowedException"/> class.
        /// </summary>
        public ReceiveFiberNotAllowedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiveFiberNotAllowedException"/> class with a specific message that describes the current exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ReceiveFiberNotAllowedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiveFiberNotAllowedException"/> class with a specific message and an inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The inner exception.</param>
        public ReceiveFiberNotAllowedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiveFiberNotAllowedException"/> exception class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new ReceiveFiberNotAllowedException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new ReceiveFiberNotAllowedException.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null.</exception>
        /// <exception cref="SerializationException">Cannot access member element in the <see cref="SerializationInfo"/> object.</exception>
        protected ReceiveFiberNotAllowedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the error message of the exception.
        /// </summary>
        /// <remarks>Base in available data a custom message is created or the message of the base class is returned.</remarks>
        public override string Message
        {
            // The class adds no fields, so the default text is fixed and carries no measurement
            // details. That is also why the serialization constructor only has to restore base
            // state.
            get
            {
                // The text is looked up in the strongly typed resources each time Message is read,
                // so it follows the resource culture at read time, not at throw time. It does not
                // go through string.Format, so braces in the resource text appear as written.
                if (DefaultMessage)
                    return Resources.ReceiveFiberNotAllowedExceptionMessage;

                // Otherwise the base class decides the text.
                return base.Message;
            }
        }

        #endregion
    }
}
