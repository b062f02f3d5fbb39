/*
 * Defines an exception type that carries only a message and an optional inner cause, with no extra
 * data beyond the base exception.
 */
using System;

namespace Ralsanex.Platform.Definitions.Detection.Exception
{
    [Serializable]
    public class ManifestDataLimitExcededException : System.Exception
    {
        public ManifestDataLimitExcededException() { }
        public ManifestDataLimitExcededException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying failure as the inner exception so its stack trace survives.
        /// </summary>
        public ManifestDataLimitExcededException(string message, System.Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from serialized data, pairing with the Serializable attribute.
        /// </summary>
        protected ManifestDataLimitExcededException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context) { }
    }
}
