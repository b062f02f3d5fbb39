/*
 * Reports that RAPI is not installed. The parameterless constructor sets a flag that makes Message
 * return a fixed text. The flag is written to and read back from serialization data, so it
 * survives a round trip.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Rapi
{
    [Serializable()]
    public class RapiNotInstalledException : System.Exception
    {
        /// <summary>
        /// True only when built by the parameterless constructor; the message constructors leave it
        /// false, so Message falls back to base.Message.
        /// </summary>
        private readonly bool defaultMessage;

        public RapiNotInstalledException()
        {
            this.defaultMessage = true;
        }

        public RapiNotInstalledException(string message)
            : base(message)
        {
            return;
        }

        public RapiNotInstalledException(string message, Exception inner)
            : base(message, inner)
        {
            return;
        }

        protected RapiNotInstalledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the value that GetObjectData stores under the same key, so the two key strings
            // must match.
            this.defaultMessage = info.GetBoolean("defaultMessage");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("defaultMessage", this.defaultMessage);
        }

        override public string Message
        {
            get
            {
                if(this.defaultMessage)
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
