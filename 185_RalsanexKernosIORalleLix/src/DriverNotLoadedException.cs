using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
    /// <summary>
    ///     Occurs when driver file cannot be loaded
    /// </summary>
    [Serializable]
    public class DriverNotLoadedException : Exception, ISerializableInfo
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DriverNotLoadedException"/> class
        /// </summary>
        public DriverNotLoadedException()
        {
            // Only the parameterless constructor sets this, so Message gives the standard driver
            // text instead of the base message.
            this.DefaultMessage = true;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DriverNotLoadedException"/> class
        ///     with a specified error message
        /// </summary>
        /// <param name="message">The message that describes the error</param>
        public DriverNotLoadedException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DriverNotLoadedException"/> class
        ///     with a specified error message and a reference to the inner exception that is
        ///     the cause of this exception
        /// </summary>
        /// <param name="message">The message that describes the error</param>
        /// <param name="innerException">
        ///     The exception that is the cause of the current exception,
        ///     or a null reference if no inner exception is specified
        /// </param>
        public DriverNotLoadedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DriverNotLoadedException"/> class
        ///     with serialized data
        /// </summary>
        /// <param name="info">
        ///     Represents a <see cref="System.Runtime.Serialization.SerializationInfo"/>
        ///     that holds the serialized object data about the exception being thrown
        /// </param>
        /// <param name="context">
        ///     Represents a <see cref="System.Runtime.Serialization.StreamingContext"/>
        ///     that contains contextual information about the source or destination
        /// </param>
        protected DriverNotLoadedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Restores the flag written by GetObjectData; data lacking "defaultMessage" makes
            // GetBoolean throw.
            this.DefaultMessage = info.GetBoolean("defaultMessage");
        }

        /// <summary>
        ///     When overridden in a derived class, sets the
        ///     <see cref="System.Runtime.Serialization.SerializationInfo"/> with information
        ///     about the exception
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination</param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key must match the one read by both deserializing constructors.
            info.AddValue("defaultMessage", this.DefaultMessage);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DriverNotLoadedException"/> class
        ///     with serialized data
        /// </summary>
        /// <param name="info">
        ///     Represents a <see cref="ISerializationInfo"/>
        ///     that holds the serialized object data about the exception being thrown
        /// </param>
        /// <param name="context">
        ///     Represents a <see cref="System.Runtime.Serialization.StreamingContext"/>
        ///     that contains contextual information about the source or destination
        /// </param>
        [CLSCompliant(false)]
        protected DriverNotLoadedException(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(((SerializationInfoWrapper)(object)info).SerializationInfo, context)
        {
            // The base call has already cast info before this check, so the null branch only runs
            // if that cast accepts null.
            if (info == null)
            {
                // Without serialized data, falls back to the standard message.
                this.DefaultMessage = true;
                return;
            }
            // Same key as GetObjectData(ISerializationInfo, ...) writes.
            this.DefaultMessage = info.GetBoolean("defaultMessage");
        }

        /// <summary>
        ///     When overridden in a derived class, sets the
        ///     <see cref="ISerializationInfo"/> with information
        ///     about the exception
        /// </summary>
        /// <param name="info">
        ///     The <see cref="ISerializationInfo"/> that holds the serialized object data about the exception being thrown
        /// </param>
        /// <param name="context">
        ///     The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination
        /// </param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the base exception data through the wrapped info, then the flag.
            if (info != null)
            {
                base.GetObjectData(((SerializationInfoWrapper)(object)info).SerializationInfo, context);
                info.AddValue("defaultMessage", this.DefaultMessage);
            }
        }

        /// <summary>
        ///     Gets or sets a boolean value indicated that the message must use the default
        ///     message
        /// </summary>
        protected bool DefaultMessage { get; set; }

        /// <summary>
        ///     When overridden, gets a message that describes the current exception
        /// </summary>
        public override string Message
        {
            get
            {
                // The flag takes precedence over any message passed to a constructor.
                if (this.DefaultMessage)
                    return Messages.DriverNotLoaded();
                return base.Message;
            }
        }
    }
}
