/*
 * Exception raised when a PMD measurement is not available. When defaultMessage is set, Message
 * returns a resource string instead of the text passed in. That flag travels through serialization
 * next to the base exception state: GetObjectData writes the base fields first and then the flag,
 * and the deserializing constructor restores both.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Instrument.Properties;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable]
	public class PmdMeasureNotAvailableException : Exception, ISerializableInfo
	{
		private bool defaultMessage;

		#region Constructors/Destructor

		protected PmdMeasureNotAvailableException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base exception fields go into the info first, and then the defaultMessage key is
			// added through the wrapper.
			base.GetObjectData(info, context);
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		public PmdMeasureNotAvailableException() : base()
		{
			this.defaultMessage = true;
		}

		/// <summary>
		/// defaultMessage stays false here, so Message returns base.Message even when message is
		/// null.
		/// </summary>
		public PmdMeasureNotAvailableException(string message) : base(message) {}

		public PmdMeasureNotAvailableException(string message, Exception inner) : base(message, inner)
		{
			// A null message with an inner exception switches Message to the resource text.
			this.defaultMessage = (message == null);
		}

		[CLSCompliant(false)]
		protected PmdMeasureNotAvailableException(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			this.defaultMessage = info.GetBoolean("defaultMessage");
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("defaultMessage", this.defaultMessage);
		}

		protected bool DefaultMessage
		{
			get { return this.defaultMessage; }
			set { this.defaultMessage = value; }
		}

		/// <summary>
		/// The choice is made on each read, so setting DefaultMessage later changes the text that
		/// Message returns.
		/// </summary>
		public override string Message
		{
			get
			{
				if(this.defaultMessage)
				{
					return Resources.PmdMeasureNotAvailableExceptionMessage;
				}
				else
				{
					return base.Message;
				}
			}
		}

		#endregion
	}
}
