namespace Ralsanex.EepromSections
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines an exception that indicates that deserializing or opening an 
    /// EEPROM file of some type encountered the wrong CRC value. 
    /// </summary>
    [Serializable]
    public class ChecksumValidationException : UnsupportedStreamFormatException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChecksumValidationException"/> class.
        /// </summary>
        public ChecksumValidationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChecksumValidationException"/> class.
        /// </summary>
        /// <param name="message">Exception message</param>
        public ChecksumValidationException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChecksumValidationException"/> class.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception causing this exception</param>
        public ChecksumValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

                /// <summary>
        /// Initializes a new instance of the <see cref="ChecksumValidationException"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the 
        /// serialized object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains 
        /// contextual information about the source or destination.
        /// </param>
        protected ChecksumValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.
        /// </param>
        /// <param name="context">
        /// The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) 
        /// for this serialization.
        /// </param>
        /// <exception cref="System.ArgumentNullException">The <paramref name="info"/> parameter is a null reference</exception>
        /// <exception cref="System.Security.SecurityException">The caller does not have the required permission.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Defines no fields of its own, so it only forwards to the base serialization; the
            // override exists to carry the permission demand.
            base.GetObjectData(info, context);
        }
    }
}
