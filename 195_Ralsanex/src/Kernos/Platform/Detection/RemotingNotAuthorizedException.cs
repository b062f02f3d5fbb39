/*
 * Exception carrying an address, whose Message comes from Messages.RemotingNotAuthorized with that
 * address while defaultMessage is set, and from the base message otherwise. The parameterless and
 * address constructors set the flag; the message-and-inner constructor leaves it false so the
 * given text is used. Serialization writes the base Exception data first, then defaultMessage and
 * address through the wrapper.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform.Detection
{
	[Serializable]
	internal class RemotingNotAuthorizedException : Exception, ISerializableInfo
	{
		private bool defaultMessage;
		readonly string address;
		
		public RemotingNotAuthorizedException()
		{
			this.defaultMessage = true;
		}

		public RemotingNotAuthorizedException(string address)
		{
			this.address = address;
			this.defaultMessage = true;
		}
		
		public RemotingNotAuthorizedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		
		/// <summary>
		/// The cast means this constructor accepts only a SerializationInfoWrapper; any other
		/// ISerializationInfo throws InvalidCastException.
		/// </summary>
		[CLSCompliant(false)]
		protected RemotingNotAuthorizedException(ISerializationInfo info, StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			this.defaultMessage = info.GetBoolean("defaultMessage");
			this.address = info.GetString("address");
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.AddValue("defaultMessage", this.defaultMessage);
			info.AddValue("address", this.address);
		}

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

		public string Address
		{
			get
			{
				return this.address;
			}
		}

		public override string Message
		{
			get
			{
				if (this.defaultMessage)
				{
					return Messages.RemotingNotAuthorized(this.address);
				}

				return base.Message;
			}
		}

		protected RemotingNotAuthorizedException(SerializationInfo info, StreamingContext context)
			:
			this(new SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base Exception data is written first, then this class's two fields under their own
			// keys.
			base.GetObjectData(info, context);
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
