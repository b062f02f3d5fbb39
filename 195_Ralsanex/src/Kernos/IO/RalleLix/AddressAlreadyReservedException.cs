using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.IO.RalleLix
{
	#region class AddressAlreadyReservedException

	/// <summary>
	/// The exception that is thrown when an address is reserved already.
	/// </summary>
	/// <remarks>
	/// The <see cref="AddressAlreadyReservedException"/> is thrown when trying to manually reserve an address that is already reserved.
	/// This exception is thrown by the <see cref="IUniqueAddressReserver&lt;T&gt;.ReserveAddress"/> method.
	/// </remarks>
	[Serializable]
#pragma warning disable 618
	internal class AddressAlreadyReservedException : Exception, ISerializableInfo
#pragma warning restore 618
	{
		#region members

		/// <summary>
		/// Whether the default message is used.
		/// </summary>
		private bool defaultMessage;

		/// <summary>
		/// The reserved address.
		/// </summary>
		private readonly Address address;

		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class with no parameters.
		/// </summary>
		public AddressAlreadyReservedException() : base()
		{
			// With no message given, Message builds the text from the address, which stays at its
			// default value here.
			this.defaultMessage = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class with the specified <see cref="Address"/>.
		/// </summary>
		/// <param name="address">An <see cref="Address"/>.</param>
		public AddressAlreadyReservedException(Address address) : base()
		{
			this.address = address;
			this.defaultMessage = true;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class with the specified message and inner exception.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="innerException">The inner exception.</param>
		public AddressAlreadyReservedException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/>.</param>
		/// <param name="context">The <see cref="StreamingContext"/>.</param>
		[CLSCompliant(false)]
		protected AddressAlreadyReservedException(ISerializationInfo info, StreamingContext context) : base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			// Field names must match those written by GetObjectData exactly, or deserialization
			// throws.
			this.defaultMessage = info.GetBoolean("defaultMessage");
	    this.address = (Address)info.GetValue("address", typeof(Address));
	  }

		#endregion

		#region protected methods

		/// <summary>
		/// Returns a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
    	// These two keys are read back by the ISerializationInfo constructor; renaming one breaks
    	// round-tripping of earlier data.
    	info.AddValue("defaultMessage", this.defaultMessage);
	    info.AddValue("address", this.address);
		}

		#endregion

		#region protected properties

		/// <summary>
		/// Whether to use the message provided directly or tranform it into a specific message.
		/// </summary>
		/// <remarks>By default, the message will not be used directly. It won't also be used if explicitly set to <see langword="false" />.</remarks>
		protected bool DefaultMessage
		{
			get
			{
				return this.defaultMessage;
			}
			set
			{
				this.defaultMessage = value;
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets the <see cref="Address"/>.
		/// </summary>
		public Address Address
		{
			get
			{
				return this.address;
			}
		}

		#region override base class

		/// <summary>
		/// Gets the error message if and only if the <see cref="DefaultMessage"/> property is <see langword="true" />, else returns the error message of its base class.
		/// </summary>
    /// <value>
    /// Error message.
    /// </value>
		public override string Message
		{
			get
			{
				// The message-and-inner-exception constructor leaves defaultMessage false, so only
				// that path returns the caller's text; both other constructors build the text from
				// the address.
				if(this.defaultMessage)
					return Messages.AddressAlreadyReserved(this.address);
				else
					return base.Message;
			}
		}
		#endregion

		#endregion

		#region .NET legacy (Obsolete) constructors and methods

		/// <summary>
		/// Initializes a new instance of the <see cref="AddressAlreadyReservedException"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/>.</param>
		/// <param name="context">The <see cref="StreamingContext"/>.</param>
		protected AddressAlreadyReservedException(SerializationInfo info, StreamingContext context) : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Returns a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base call stores the standard Exception fields first, then this class adds its
			// own two values through the wrapper.
			base.GetObjectData(info, context);
			this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}

		#endregion
	}

	#endregion
}
