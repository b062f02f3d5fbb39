/*
 * Declares an exception that adds no data of its own; each constructor passes its arguments
 * unchanged to the matching Exception constructor.
 */
using System;
using System.Security;

namespace Ralsanex.Kernos.Platform
{
    [Serializable]
    class NotAuthorizedException : Exception
    {
        public NotAuthorizedException() { }

        public NotAuthorizedException(string message) : base(message) { }

        public NotAuthorizedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Used when deserializing this Serializable type; the base constructor restores the stored
        /// exception state.
        /// </summary>
        protected NotAuthorizedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
