/*
 * Exception signalling that a driver is not loaded. Its Message comes from
 * Messages.DriverNotLoaded when it is built with no arguments, and from the supplied text
 * otherwise. Its only extra state is that choice, which the SerializationInfo constructor and
 * override pass through SerializationInfoWrapper to the ISerializationInfo overloads under the key
 * defaultMessage.
 */
namespace Ralsanex.Kernos.IO.RalleLix { 

using System;
using Ralsanex.Platform;



#pragma warning disable 436      
    [Serializable]
    internal class DriverNotLoadedException : Exception, ISerializableInfo
    {

        /// <summary>
        /// Set only by the parameterless constructor; the string constructors keep it false, so
        /// base.Message is used.
        /// </summary>
        private bool defaultMessage;


        public DriverNotLoadedException()
              : base()
        {
            this.defaultMessage = true;
        }


        public DriverNotLoadedException(string message)
              : base(message)
        {
        }

       
        public DriverNotLoadedException(string message, Exception innerException)
              : base(message, innerException)
        {
        }

        /// <summary>
        /// Requires info to be a SerializationInfoWrapper, which it unwraps for the base
        /// constructor before reading the flag.
        /// </summary>
        [CLSCompliant(false)]
        protected DriverNotLoadedException(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
              : base(((SerializationInfoWrapper)(object)info).SerializationInfo, context)
        {
            this.defaultMessage = info.GetBoolean("defaultMessage");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("defaultMessage", defaultMessage);
        }
      
        protected bool DefaultMessage
        {
            get { return defaultMessage; }
            set { defaultMessage = value; }
        }

        public override string Message
        {
            get
            {
                if (defaultMessage)
                {
                    return Messages.DriverNotLoaded(); 
                }
                else
                {
                    return base.Message; 
                }
            }
        }

        // This constructor is needed for serialization.
        protected DriverNotLoadedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
               this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Base data is written before the flag. The flag goes through the virtual
        /// ISerializationInfo overload, so a subclass override of that overload runs here.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
#pragma warning restore 436

}
