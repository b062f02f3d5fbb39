/*
 * Exception for a canceled OTDR operation that returns a fixed English message when no message was
 * given, and keeps that choice through serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr
{
    [
        System.Serializable()
    ]
    public class OtdrOperationCanceledException : Exception
    {
        /// <summary>
        /// Drives Message: true makes it return the fixed text instead of base.Message.
        /// </summary>
        private bool defaultMessage = false;

        protected OtdrOperationCanceledException(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
            // The key must match the one written in GetObjectData, or GetBoolean throws during
            // deserialization.
            defaultMessage = info.GetBoolean("defaultMessage");
        }

        [
            SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)
        ]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("defaultMessage", defaultMessage);
        }

        public OtdrOperationCanceledException()
            :
            base()
        {
            defaultMessage = true;
        }

        /// <summary>
        /// Leaves the flag false even for a null message, so base.Message decides the text; only
        /// the two-argument form treats null as the default.
        /// </summary>
        public OtdrOperationCanceledException(string message)
            :
            base(message)
        {
        }

        public OtdrOperationCanceledException(string message, Exception innerException)
            :
            base(message, innerException)
        {
            if (message == null)
            {
                defaultMessage = true;
            }
        }

        protected bool DefaultMessage
        {
            get { return defaultMessage; }
            // The setter lets derived classes switch to or from the fixed text after construction.
            set { defaultMessage = value; }
        }

        public override string Message
        {
            get
            {
                if (defaultMessage)
                {
                    return "Operation has been canceled.";
                }
                return base.Message;
            }
        }
    }
}
