/*
 * Defines a serializable exception for authorization failures. Each constructor forwards directly
 * to the matching Exception constructor and adds no state.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Platform
{
    [Serializable]
    public class NotAuthorizedException : Exception
    {
        public NotAuthorizedException() { }
        public NotAuthorizedException(string message) : base(message) { }
        public NotAuthorizedException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// The serialization constructor rebuilds the exception from SerializationInfo during
        /// deserialization.
        /// </summary>
        protected NotAuthorizedException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
