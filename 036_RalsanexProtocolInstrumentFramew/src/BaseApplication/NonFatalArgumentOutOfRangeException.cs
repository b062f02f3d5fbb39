/*
 * Declares a serializable out-of-range argument exception on top of NonFatalBaseException; it
 * holds no data of its own, and each of its four constructors passes its arguments straight to the
 * base.
 */
using System;

using System.Runtime.Serialization;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class NonFatalArgumentOutOfRangeException : NonFatalBaseException
    {
        #region Constructors

        public NonFatalArgumentOutOfRangeException()
            : base()
        {
        }

        public NonFatalArgumentOutOfRangeException(string message)
            : base(message)
        {
        }

        public NonFatalArgumentOutOfRangeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Runtime serialization calls this to rebuild an instance, and all the work is left to the
        /// base constructor.
        /// </summary>
        protected NonFatalArgumentOutOfRangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
