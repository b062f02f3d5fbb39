/*
 * A serializable exception for platform service failures that adds no state of its own. Each
 * constructor passes its arguments straight to Exception, including the protected one used to
 * rebuild it during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Platform.Definitions
{
    [Serializable]
    public class PlatformServiceException : Exception
    {
        public PlatformServiceException()
        {
        }

        public PlatformServiceException(string message) : base(message)
        {
        }

        public PlatformServiceException(string message, Exception inner) : base(message, inner)
        {
        }

        protected PlatformServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
