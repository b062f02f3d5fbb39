/*
 * Exception raised when a module lacks power. It can carry the module address and four current
 * readings in milliamperes. While defaultMessage is true, Message returns the localized resource
 * text; the constructors that take a message leave it false, so the text passed in is used.
 * Serialization writes the base Exception data first and then six named fields, which the
 * ISerializationInfo constructor reads back by the same keys.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;

using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Kernos.Platform
{
    [Serializable]
    public class NotEnoughPowerException : Exception, ISerializableInfo 
    {
        /// <summary>
        /// Selects between the resource text and the text given to the base constructor; derived
        /// classes can change it through DefaultMessage.
        /// </summary>
        private bool defaultMessage;
        private readonly Address address;
        /// <summary>
        /// Each reading is a short tagged as milliamperes, so values range from -32768 to 32767 mA.
        /// </summary>
        private readonly short currentLine3_3V;
        private readonly short currentLine5V;
        private readonly short currentLine12V;
        private readonly short currentLineM12V;

        public NotEnoughPowerException() 
        {
            this.defaultMessage = true;
        }

        /// <summary>
        /// Stores the address and the readings but keeps the default message, so Message returns
        /// the resource text as it is, without these values in it.
        /// </summary>
        public NotEnoughPowerException(Address address, [Unit(Unit.mA)] short currentLine3_3V,
            [Unit(Unit.mA)] short currentLine5V, [Unit(Unit.mA)] short currentLine12V, 
            [Unit(Unit.mA)] short currentLineM12V)
        {
            this.defaultMessage = true;
            this.address = address;
            this.currentLine3_3V = currentLine3_3V;
            this.currentLine5V = currentLine5V;
            this.currentLine12V = currentLine12V;
            this.currentLineM12V = currentLineM12V;

        }

        /// <summary>
        /// These two constructors leave defaultMessage false, so Message returns the text that was
        /// passed in.
        /// </summary>
        public NotEnoughPowerException(string message) : base(message) { }
        public NotEnoughPowerException(string message, Exception innerException)
            : base(message, innerException) { }

        #region Implement ISerializable

        /// <summary>
        /// The info must be a SerializationInfoWrapper, because the cast to it for the base
        /// Exception constructor throws InvalidCastException for any other ISerializationInfo.
        /// </summary>
        [CLSCompliant(false)]
        protected NotEnoughPowerException(ISerializationInfo info,
            StreamingContext context) : base(((SerializationInfoWrapper)info).SerializationInfo, context)
        {
             this.defaultMessage = info.GetBoolean("defaultMessage");
             this.address = (Address)info.GetValue("address", typeof(Address));
             this.currentLine3_3V = info.GetInt16("currentLine3_3V");
             this.currentLine5V = info.GetInt16("currentLine5V");
             this.currentLine12V = info.GetInt16("currentLine12V");
             this.currentLineM12V = info.GetInt16("currentLineM12V");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
                StreamingContext context)
        {
            // The six keys here must match the ones read by the ISerializationInfo constructor.
            info.AddValue("defaultMessage", this.defaultMessage);
            info.AddValue("address", this.address);
            info.AddValue("currentLine3_3V", 
                this.currentLine3_3V);
            info.AddValue("currentLine5V",
                this.currentLine5V);
            info.AddValue("currentLine12V",
                this.currentLine12V);
            info.AddValue("currentLineM12V",
                this.currentLineM12V);
        }

        #endregion

        protected bool DefaultMessage
        {
            get { return this.defaultMessage; }
            set { this.defaultMessage = value; }
        }

        public override string Message
        {
            get
            {
                // The Message property reads the flag on every call, so a derived class that
                // changes DefaultMessage changes the text at once.
                if (this.defaultMessage)
                    return Messages.NotEnoughPowerError();
                else
                    return base.Message;
            }
        }

        public Address Address
        {
            get { return this.address; }
        }
        [Unit(Unit.mA)]
        public short CurrentLine3_3V {
            get { return this.currentLine3_3V; }
        }
        [Unit(Unit.mA)]
        public short CurrentLine5V {
            get { return this.currentLine5V; }
        }
        [Unit(Unit.mA)]
        public short CurrentLine12V {
            get { return this.currentLine12V; }
        }
        [Unit(Unit.mA)]
        public short CurrentLineM12V {
            get { return this.currentLineM12V; }
        }

        #region Implement ISerializable

        protected NotEnoughPowerException(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base Exception data is written first, then the custom fields are added to the
            // same info through the wrapper.
            base.GetObjectData(info, context);
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion

    }
}
