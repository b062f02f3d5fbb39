/*
 * Serves as the base for this application's handled exceptions and keeps one flag saying whether
 * the caller gave no message. While the flag is set, Message returns a resource text instead of
 * the base message. Derived classes read the flag through the protected property to substitute
 * their own formatted text. The flag is serialized under "defaultMessage".
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI
{
    public class HandledException : Exception, ISerializableInfo
    {
        private bool defaultMessage;

        public HandledException()
        {
            // No message was given, so Message will fall back to the resource text.
            defaultMessage = true;
        }

        public HandledException(string message)
            : base(message)
        {
            // Only null sets the flag; any other message, including an empty string, leaves it
            // false and the given text is shown.
            if (message == null)
            {
                defaultMessage = true;
            }
        }

        public HandledException(string message, Exception inner)
            : base(message, inner)
        {
            if (message == null)
            {
                defaultMessage = true;
            }
        }

        [CLSCompliant(false)]
        protected HandledException(ISerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            // The flag is read back under the same key that GetObjectData writes.
            defaultMessage = info.GetBoolean("defaultMessage");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("defaultMessage", defaultMessage);
        }

        protected bool DefaultMessage
        {
            get
            {
                return defaultMessage;
            }
            set
            {
                defaultMessage = value;
            }
        }

        public override string Message
        {
            get
            {
                // Derived classes that override Message check this same flag, so the resource text
                // here applies only when they defer to this getter.
                if (defaultMessage)
                {
                    return Resources.MessageHandledException;
                }
                return base.Message;
            }
        }
    }
}
