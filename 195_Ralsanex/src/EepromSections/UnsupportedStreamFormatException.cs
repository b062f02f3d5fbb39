/*
 * A serializable exception type with no data beyond the base Exception;
 * ChecksumValidationException derives from it, so catching this type also catches that one.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    [Serializable]
    class UnsupportedStreamFormatException : Exception
    {
        public UnsupportedStreamFormatException() { }
        public UnsupportedStreamFormatException(string message) : base(message) { }
        public UnsupportedStreamFormatException(string message, Exception innerException) : base(message, innerException) { }

        protected UnsupportedStreamFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Stores only what the base Exception serializes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
