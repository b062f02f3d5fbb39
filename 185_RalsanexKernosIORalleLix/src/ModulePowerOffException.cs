using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// The Exception that is thrown when module does not have its power supply connected.
	/// </summary>
	[Serializable]
	public class ModulePowerOffException : Exception, ISerializableInfo
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ModulePowerOffException"></see> class with no message.
		/// </summary>
		public ModulePowerOffException()
		{
			// With no message given, Message is built from Messages.ModulePowerOff instead of the
			// base text.
			this.DefaultMessage = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModulePowerOffException"></see> class with no message.
		/// </summary>
		public ModulePowerOffException(Address address)
		{
			// Address has only a getter, so it can be set only in a constructor, as here.
			this.Address = address;
			this.DefaultMessage = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModulePowerOffException"></see> class with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public ModulePowerOffException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModulePowerOffException"></see> class with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
		public ModulePowerOffException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Initializes a new instance of the ModulePowerOffException class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"></see> that contains contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"></see> is zero (0).</exception>
		protected ModulePowerOffException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Keys must match GetObjectData below; data written without them cannot be read back.
			this.DefaultMessage = info.GetBoolean("defaultMessage");
            this.Address = (Address) info.GetValue("address", typeof(Address));
		}

		/// <summary>
		/// Sets the <see cref="SerializationInfo"></see> with information about the exception.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"></see> that contains contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is a null reference (Nothing in Visual Basic).</exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base call must come first so the standard exception fields are stored together
			// with the two extra values.
			base.GetObjectData(info, context);
			info.AddValue("defaultMessage", DefaultMessage);
            info.AddValue("address", this.Address);
		}

		/// <summary>
		/// Initializes a new instance of the ModulePowerOffException class with serialized data.
		/// </summary>
		/// <param name="info">The information needed to serialize or deserialize an object.</param>
		/// <param name="context">The source and destination of the serialized stream.</param>
		[CLSCompliant(false)]
		protected ModulePowerOffException(ISerializationInfo info, StreamingContext context)
            : base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			// This check runs after the base constructor, which has already cast and dereferenced
			// info, so reaching it with a null info is not expected.
			if (info == null)
			{
				this.DefaultMessage = true;
				return;
			}

			// Reads the same keys that GetObjectData(ISerializationInfo) writes.
			this.DefaultMessage = info.GetBoolean("defaultMessage");
			this.Address = (Address) (info != null ? info.GetValue("address", typeof(Address)) : null);
		}

		/// <summary>
		/// Gets the data necessary to serialize the <see cref="ModulePowerOffException"></see> class.
		/// </summary>
		/// <param name="info">The information needed to serialize or deserialize an object.</param>
		/// <param name="context">The source and destination of the serialized stream.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// A null info is ignored, so nothing is written.
			if (info != null)
				base.GetObjectData(((SerializationInfoWrapper)info).SerializationInfo, context);
			if (info != null)
				info.AddValue("defaultMessage", this.DefaultMessage);
			if (info != null)
                info.AddValue("address", this.Address);
		}

		#endregion

		#region Private properties

        /// <summary>
        /// Gets or sets a value indicating whether [default message].
        /// </summary>
        /// <value><c>true</c> if [default message]; otherwise, <c>false</c>.</value>
		protected bool DefaultMessage
		{
			get;
            set;
		}

		#endregion

		/// <summary>
		/// Gets the address.
		/// </summary>
		/// <value>The address.</value>
		public Address Address
		{
			get;
		}

		/// <summary>
		/// Message that describes the current exception.
		/// </summary>
		public override string Message
		{
			get
			{
				// When a caller gave its own message, DefaultMessage stays false and that text is
				// returned instead.
				if (this.DefaultMessage) return Messages.ModulePowerOff();
				return base.Message;
			}
		}
	}
}
