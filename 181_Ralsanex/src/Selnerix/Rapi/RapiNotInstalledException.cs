using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Selnerix.Rapi
{
    /// <summary>
    /// Raised when an operation required RAPI to be installed.
    /// </summary>
    [Serializable]
    public class RapiNotInstalledException : Exception
    {
        /// <summary>Construct a new <see cref="RapiNotInstalledException"/> exception.</summary>
        public RapiNotInstalledException()
        {
            // Only this constructor sets the flag, so Message returns the fixed text rather than
            // the base class's generic message.
            this.defaultMessage = true;
        }

        /// <summary>Construct a new <see cref="RapiNotInstalledException"/> exception.</summary>
        /// <param name="message">The message of the exception.</param>
        public RapiNotInstalledException(string message)
            : base(message)
        {
        }

        /// <summary>Construct a new <see cref="RapiNotInstalledException"/> exception.</summary>
        /// <param name="message">The message of the exception.</param>
        /// <param name="inner">The inner exception.</param>
        public RapiNotInstalledException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>Construct a new <see cref="RapiNotInstalledException"/> exception.</summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected RapiNotInstalledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The flag is restored so that a deserialized exception keeps the same message. The
            // key must match the one written in GetObjectData.
            this.defaultMessage = info.GetBoolean("defaultMessage");
        }

        private readonly bool defaultMessage;

        /// <inheritdoc />
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // This is written after the base data, under the key the deserializing constructor
            // reads.
            info.AddValue("defaultMessage", this.defaultMessage);
        }

        /// <inheritdoc />
        public override string Message
        {
            get
            {
                // An explicitly supplied message, even null, defers to the base class.
                if (this.defaultMessage == true)
                {
                    return "RAPI not installed.";
                }
                else
                {
                    return base.Message;
                }
            }
        }
    }
}
