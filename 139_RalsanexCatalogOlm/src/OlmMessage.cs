using System;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Represents a Olm message.
    /// </summary>
    [Serializable]
    public class OlmMessage : ICloneable
    {
        /// <summary>
        /// Describes the type of Olm message.
        /// </summary>
        public enum MessageType
        {
            /// <summary>
            /// Indicates an error.
            /// </summary>
            Error = 0,

            /// <summary>
            /// Indicates a warning.
            /// </summary>
            Warning,

            /// <summary>
            /// Indicates an information.
            /// </summary>
            Information,

            /// <summary>
            /// Indicates a help.
            /// </summary>
            Help
        }

        /// <summary>
        /// Parameterless constructor leaves every property null, with Type at its zero value Error.
        /// </summary>
        public OlmMessage() : base() { }

        /// <summary>
        /// Constructs an OlmMessage.
        /// </summary>
        /// <param name="description">The message description.</param>
        /// <param name="type">The type of message.</param>
        public OlmMessage(string description, MessageType type) : this(description, null, (string)null, type) { }

        /// <summary>
        /// Constructs an OlmMessage.
        /// </summary>
        /// <param name="description">The message description.</param>
        /// <param name="shortDescription">The message short description.</param>
        /// <param name="type">The type of message.</param>
        public OlmMessage(string description, string shortDescription, MessageType type) : this(description, shortDescription, null, type) { }

        /// <summary>
        /// Constructs an OlmMessage.
        /// </summary>
        /// <param name="description">The message description.</param>
        /// <param name="shortDescription">The message short description.</param>
        /// <param name="title">The title of the message.</param>
        /// <param name="type">The type of message.</param>
        public OlmMessage(string description, string shortDescription, string title, MessageType type) : this(description, shortDescription, title, type, null) { }

        /// <summary>
        /// Constructs an OlmMessage.
        /// </summary>
        /// <param name="description">The message description.</param>
        /// <param name="shortDescription">The message short description.</param>
        /// <param name="title">The title of the message.</param>
        /// <param name="type">The type of message.</param>
        /// <param name="note">additional note.</param>
        public OlmMessage(string description, string shortDescription, string title, MessageType type, string note)
        {
            // Values are stored as given; null is accepted for every text field.
            Description = description;
            ShortDescription = shortDescription;
            Title = title;
            Type = type;
            Note = note;
        }

        /// <summary>
        /// Gets the message description.
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// Gets the message short description.
        /// </summary>
        public string ShortDescription { get; protected set; }

        /// <summary>
        /// Gets the message title.
        /// </summary>
        public string Title { get; protected set; }

        /// <summary>
        /// Gets an additional note.
        /// </summary>
        public string Note { get; protected set; }

        /// <summary>
        /// Gets the message type.
        /// </summary>
        public MessageType Type { get; protected set; }

        /// <see cref="ICloneable.Clone"/>
        public virtual object Clone()
        {
            // MemberwiseClone copies all fields shallowly, so strings and the enum are shared,
            // which is harmless because strings are immutable.
            var clone = (OlmMessage)MemberwiseClone();
            // Subclasses that add mutable reference fields override CloneReferenceMembers to give
            // the clone its own copies; this class has none.
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Called on the clone, not on the original, after the shallow copy.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
    }
}
