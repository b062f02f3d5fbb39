/*
 * Exception carrying four integer device error codes. When it is built from the codes, Message is
 * formatted by Messages.DeviceError; otherwise it is the plain base message. Runtime serialization
 * enters through the SerializationInfo constructor and override, which wrap the info in
 * SerializationInfoWrapper and delegate to the ISerializationInfo overloads that read and write
 * the flag and the codes under fixed keys.
 */
namespace Ralsanex.Kernos.IO.RalleLix { 

using System;
using Ralsanex.Platform;



#pragma warning disable 436       
    [Serializable]
    public class DeviceErrorException : Exception, ISerializableInfo
    {

        /// <summary>
        /// True only after the code constructor; the string constructors leave it false and leave
        /// all four codes at 0.
        /// </summary>
        private bool defaultMessage;
        private readonly int commandNumber;
        private readonly int commandError;
        private readonly int serviceError;
        private readonly int physicalError;


        public DeviceErrorException(int commandNumber, int commandError, int serviceError, int physicalError)
        {
            this.defaultMessage = true;
            this.commandNumber = commandNumber;
            this.commandError = commandError;
            this.serviceError = serviceError;
            this.physicalError = physicalError;
        }


        public DeviceErrorException(string message)
              : base(message)
        {
        }


        public DeviceErrorException(string message, Exception innerException)
              : base(message, innerException)
        {
        }

        /// <summary>
        /// info must actually be a SerializationInfoWrapper, because the cast unwraps it for the
        /// base constructor; any other ISerializationInfo throws InvalidCastException.
        /// </summary>
        [CLSCompliant(false)]
        protected DeviceErrorException(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
              : base(((SerializationInfoWrapper)(object)info).SerializationInfo, context)
        {
            this.defaultMessage = info.GetBoolean("defaultMessage");
            this.commandNumber = info.GetInt32("commandNumber");
            this.commandError = info.GetInt32("commandError"); 
            this.serviceError = info.GetInt32("serviceError");
            this.physicalError = info.GetInt32("physicalError"); 
        }

        /// <summary>
        /// These keys must match the ones read by the ISerializationInfo constructor. Because this
        /// method is virtual, a subclass override is what the SerializationInfo overload below ends
        /// up calling.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("defaultMessage", defaultMessage);
            info.AddValue("commandNumber", commandNumber);
            info.AddValue("commandError", commandError);
            info.AddValue("serviceError", serviceError);
            info.AddValue("physicalError", physicalError);
        }

        /// <summary>
        /// Lets a subclass switch between the message formatted from the codes and the string
        /// passed to the base constructor.
        /// </summary>
        protected bool DefaultMessage
        {
            get { return defaultMessage; }
            set { defaultMessage = value; }
        }

        public int CommandNumber
        {
            get { return commandNumber; }
        }

        public int CommandError
        {
            get { return commandError; }
        }

        public int ServiceError
        {
            get { return serviceError; }
        }

        public int PhysicalError
        {
            get { return physicalError; }
        }

        public override string Message
        {
            get
            {
                if (defaultMessage)
                {
                    return Messages.DeviceError(commandNumber, commandError, serviceError, physicalError); 
                }
                else
                {
                    return base.Message; 
                }
            }
        }

        // This constructor is needed for serialization.
        protected DeviceErrorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
               this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Writes the base Exception data first, then the flag and the codes through the wrapper
        /// overload.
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
