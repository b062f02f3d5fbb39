using System;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Exceptino thrown when attempting ot read an EEPROM stream but section ID provided is invalid.
    /// </summary>
    [Serializable]
    class InvalidSectionIdException : Exception
    {
        /// <summary>
        /// Key under which BadSectionId is stored when the exception is serialized; it must stay in
        /// step with the read in the deserialization constructor.
        /// </summary>
        private const string BadSectionField = "BadSection";

        /// <summary>
        /// Initializes a new instance of InvalidSectionIdException class.
        /// </summary>
        public InvalidSectionIdException() { }

        /// <summary>
        /// Initializes a new instance of InvalidSectionIdException class.
        /// </summary>
        /// <param name="badSectionId">Bad section ID.</param>
        public InvalidSectionIdException(UInt16 badSectionId) 
        {
            // This overload sets no message, so only BadSectionId tells which id failed.
            this.BadSectionId = badSectionId;
        }

        /// <summary>
        /// Initializes a new instance of InvalidSectionIdException class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public InvalidSectionIdException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of InvalidSectionIdException class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="inner">Inner exception of the exception.</param>
        public InvalidSectionIdException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Section ID tha was misread.
        /// </summary>
        public UInt16 BadSectionId { get; private set; }

        /// <summary>
        /// This constructor restores BadSectionId during deserialization, so the value survives
        /// crossing serialization boundaries.
        /// </summary>
        protected InvalidSectionIdException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
            this.BadSectionId = info.GetUInt16(BadSectionField);
        }

        /// <summary>
        /// BadSectionId is added to the serialized state after the base data, so the
        /// deserialization constructor can read it back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(InvalidSectionIdException.BadSectionField, this.BadSectionId);
        }
    }
}
