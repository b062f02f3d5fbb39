using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// The Exception that is thrown when trying to send data to a module whose cable is not connected.
	/// </summary>
	[Serializable]
	public class NotConnectedException : Exception, ISerializableInfo
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="NotConnectedException"></see> class with no message.
		/// </summary>
		public NotConnectedException()
		{
			// With no message given, Message comes from Messages.NotConnected.
			this.DefaultMessage = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NotConnectedException"></see> class with no message.
		/// </summary>
		public NotConnectedException(Address address)
		{
			// Address has only a getter, so it can be set only in a constructor.
			this.Address = address;
			this.DefaultMessage = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NotConnectedException"></see> class with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public NotConnectedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NotConnectedException"></see> class with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
		public NotConnectedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Initializes a new instance of the NotConnectedException class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"></see> that contains contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"></see> is zero (0).</exception>
		protected NotConnectedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The keys here must match those written in GetObjectData.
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
			// Base fields are written first, followed by the two extra values under the same keys
			// that the constructor reads.
			base.GetObjectData(info, context);
			info.AddValue("defaultMessage", DefaultMessage);
			info.AddValue("address", this.Address);
		}

		/// <summary>
		/// Initializes a new instance of the NotConnectedException class with serialized data.
		/// </summary>
		/// <param name="info">The information needed to serialize or deserialize an object.</param>
		/// <param name="context">The source and destination of the serialized stream.</param>
		[CLSCompliant(false)]
		protected NotConnectedException(ISerializationInfo info, StreamingContext context)
          : base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			// The base constructor has already cast and used info, so this branch is not expected
			// to see a null.
			if (info == null)
			{
				this.DefaultMessage = true;
				return;
			}

            this.DefaultMessage = info.GetBoolean("defaultMessage");
            this.Address = (Address) info.GetValue("address", typeof(Address));
		}

		/// <summary>
		/// Gets the data necessary to serialize the <see cref="NotConnectedException"></see> class.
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
				// An explicit message given to a constructor leaves DefaultMessage false, so that
				// text is returned.
				if (this.DefaultMessage) return Messages.NotConnected();
				return base.Message;
			}
		}
	}
}
