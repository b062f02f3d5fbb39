/*
 * Exception for a module address that cannot be used, carrying the address text and a flag that
 * picks its message. The parameterless and address constructors set the flag, so Message comes
 * from Messages.InvalidModuleAddress(address), with a null address for the parameterless one. The
 * message-and-inner constructor leaves it false, so the base message is returned. Serialization
 * writes the Exception state first, then the flag and address.
 */
namespace Ralsanex.Kernos.Platform
{
	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	[Serializable]
	internal class InvalidModuleAddressException : Exception, ISerializableInfo
	{
		private bool defaultMessage;
		private readonly string address;

		public InvalidModuleAddressException()
		{
			this.defaultMessage = true;
		}

		public InvalidModuleAddressException(string address)
		{
			this.address = address;
			this.defaultMessage = true;
		}

		public InvalidModuleAddressException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// info must be a SerializationInfoWrapper, because the base constructor is given the
		/// wrapped SerializationInfo; the SerializationInfo overload below supplies one.
		/// </summary>
		[CLSCompliant(false)]
		protected InvalidModuleAddressException(ISerializationInfo info, StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			defaultMessage = info.GetBoolean("defaultMessage");
			address = info.GetString("address");
		}

		protected InvalidModuleAddressException(SerializationInfo info, StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.AddValue("defaultMessage", defaultMessage);
			info.AddValue("address", address);
		}

		protected bool DefaultMessage
		{
			get { return this.defaultMessage; }
			set { this.defaultMessage = value; }
		}

		public string Address
		{
			get { return this.address; }
		}

		public override string Message
		{
			get
			{
				if (this.defaultMessage)
				{
					return Messages.InvalidModuleAddress(address);
				}

				return base.Message;
			}
		}
	}
}
