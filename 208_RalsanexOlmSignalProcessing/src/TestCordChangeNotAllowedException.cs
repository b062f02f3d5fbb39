using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.SignalProcessing.Properties;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// The exception that is thrown when a power meter test was executed
    /// while the test cord reference was required for proper operation.
    /// </summary>
    /// <remarks>
    /// The reason for this exception is to prevent the instrument from
    /// effectively losing the test cord.
    /// </remarks>
    [Serializable]
    public class TestCordChangeNotAllowedException : UnableToMeasureException
    {
        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCordChangeNotAllowedException"/> exception class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new TestCordChangeNotAllowedException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new TestCordChangeNotAllowedException.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null.</exception>
        /// <exception cref="SerializationException">Cannot access member element in the <see cref="SerializationInfo"/> object.</exception>
        [CLSCompliant(false)]
        protected TestCordChangeNotAllowedException(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCordChangeNotAllowedException"/> exception class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new TestCordChangeNotAllowedException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new TestCordChangeNotAllowedException.</param>
        protected TestCordChangeNotAllowedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCordChangeNotAllowedException"/> class.
        /// </summary>
        public TestCordChangeNotAllowedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCordChangeNotAllowedException"/> class with a specific message that describes the current exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TestCordChangeNotAllowedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCordChangeNotAllowedException"/> class with a specific message and an inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The inner exception.</param>
        public TestCordChangeNotAllowedException(string message, Exception inner)
            : base(message, inner)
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
            // No fields are added, so both serialization constructors pass straight to the base
            // with nothing extra to restore. For the same reason the message cannot name the cord
            // or the test.
            get
            {
                // The resource is looked up on every read, so the text follows the resource
                // culture current at that moment rather than the one at throw time. It is not
                // passed through string.Format, so any braces or placeholders in the resource text
                // are shown as written.
                if (DefaultMessage)
                    return Resources.TestCordChangeNotAllowedExceptionMessage;

                // When DefaultMessage is false, the base class supplies the text instead of the
                // resource.
                return base.Message;
            }
        }

        #endregion
    }
}
