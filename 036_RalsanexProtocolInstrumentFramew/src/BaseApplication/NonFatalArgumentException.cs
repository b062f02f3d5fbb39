/*
 * Declares a serializable exception type derived from NonFatalBaseException whose constructors add
 * nothing of their own and forward their arguments to the matching base constructors.
 */
using System;

using System.Runtime.Serialization;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class NonFatalArgumentException : NonFatalBaseException
    {
        #region Constructors

        public NonFatalArgumentException()
            : base()
        {
        }

        public NonFatalArgumentException(string message)
            : base(message)
        {
        }

        public NonFatalArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The serialization constructor rebuilds an instance from SerializationInfo by forwarding
        /// everything to the base one.
        /// </summary>
        protected NonFatalArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
