/*
 * An exception that records the integer id of a missing section and carries that id through
 * runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections {
    [Serializable()]
    public class SectionIdNotPresentException : Exception {
        /// <summary>
        /// Serialization key shared by GetObjectData and the deserializing constructor, so both
        /// must keep using it.
        /// </summary>
        private const string BadSectionField = "BadSection";
        public SectionIdNotPresentException() { }
        /// <summary>
        /// Only this constructor sets BadSectionId; the others leave it at 0.
        /// </summary>
        public SectionIdNotPresentException(int badSectionId) {
            BadSectionId = badSectionId;
        }
        public SectionIdNotPresentException(string message) : base(message) { }
        public SectionIdNotPresentException(string message, Exception inner) : base(message, inner) { }

        public int BadSectionId { get; private set; }

        protected SectionIdNotPresentException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) {
            // Reads back the id that GetObjectData stored under the same key.
            BadSectionId = info.GetInt32(BadSectionField);
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue(BadSectionField, BadSectionId);
        }
    }
}
