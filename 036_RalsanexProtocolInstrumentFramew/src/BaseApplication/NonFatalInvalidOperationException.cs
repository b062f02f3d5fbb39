/*
 * Declares a serializable invalid-operation exception that derives from NonFatalBaseException,
 * keeps no extra state and forwards every constructor's arguments unchanged to the base class.
 */
using System;

using System.Runtime.Serialization;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class NonFatalInvalidOperationException : NonFatalBaseException
    {
        #region Constructors

        public NonFatalInvalidOperationException()
            : base()
        {
        }

        public NonFatalInvalidOperationException(string message)
            : base(message)
        {
        }

        public NonFatalInvalidOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Pairs with the [Serializable] attribute so the runtime can rebuild an instance from
        /// SerializationInfo; it adds nothing beyond the base call.
        /// </summary>
        protected NonFatalInvalidOperationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
