/*
 * A serializable exception in the software options namespace that holds no extra data. Every
 * constructor forwards to the matching Exception constructor, and the protected one rebuilds the
 * message and inner exception during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Platform.SoftwareOptions
{
    [Serializable]
    public class InvalidKeyException : Exception
    {
        //  Constructors for InvalidKeyException
        public InvalidKeyException()
        {
        }

        public InvalidKeyException(string message)
            : base(message)
        {
        }

        public InvalidKeyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected InvalidKeyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
