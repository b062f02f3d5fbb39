/*
 * An exception type deriving from UnsupportedStreamFormatException, so handlers catching that base
 * type also catch it; it carries no data of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    [Serializable]
    class ChecksumValidationException : UnsupportedStreamFormatException
    {
        public ChecksumValidationException() { }
        public ChecksumValidationException(string message) : base(message) { }
        public ChecksumValidationException(string message, Exception innerException) : base(message, innerException) { }

        protected ChecksumValidationException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Adds nothing to the serialized data beyond what the base stores.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
