namespace Ralsanex.EepromSections
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines an exception that indicates that deserializing or opening an 
    /// EEPROM file of some type encountered the wrong EEPROM section ID value. 
    /// </summary>
    [Serializable]
    public class InvalidSectionIdException : Exception
    {
        /// <summary>
        /// Name of the data field storing the
        /// value of the <see cref="BadSectionId"/> property.
        /// </summary>
        private const string BadSectionField = "BadSection";

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidSectionIdException"/> class.
        /// </summary>
        public InvalidSectionIdException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidSectionIdException"/> class.
        /// </summary>
        /// <param name="badSectionId">The bad section identifier.</param>
        public InvalidSectionIdException(ushort badSectionId)
        {
            // Uses the base parameterless constructor, so the message is the default one and the
            // section identifier is carried only in BadSectionId.
            this.BadSectionId = badSectionId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidSectionIdException"/> class.
        /// </summary>
        /// <param name="message">Exception message</param>
        public InvalidSectionIdException(string message) 
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidSectionIdException"/> class.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception causing this exception</param>
        public InvalidSectionIdException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Gets identifier encountered in the EEPROM Section
        /// </summary>
        public ushort BadSectionId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidSectionIdException"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the 
        /// serialized object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains 
        /// contextual information about the source or destination.
        /// </param>
        protected InvalidSectionIdException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Restores the identifier stored by GetObjectData; the field name must match the one
            // written there.
            this.BadSectionId = info.GetUInt16(BadSectionField);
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
            // Calls the base first so the standard exception data is saved, then adds the section
            // identifier under BadSectionField, which the deserializing constructor reads back.
            base.GetObjectData(info, context);
            info.AddValue(BadSectionField, this.BadSectionId);
        }
    }
}
