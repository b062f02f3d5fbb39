using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Otdr.Optical.Services
{
	/// <summary>
	/// Exception that notify the framework that this exception message is sufficiant to the user
	/// nothing more should be added and the message could be displayed as is.
	/// </summary>
	[Serializable]
	public class HandledException : Exception, ISerializableInfo
	{
		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public HandledException()
		{
			// With no message given, Message returns the shared resource text instead of the base
			// default.
			this.defaultMessage = true;
		}

		/// <summary>
		/// Constructor using a message.
		/// </summary>
		/// <param name="message">Message to be displayed to the user.</param>
		public HandledException(string message)
			: base(message)
		{
			// A null message falls back to the resource text; an empty string is kept as the
			// message.
			if (null == message)
			{
				this.defaultMessage = true;
			}
		}

		/// <summary>
		/// Constructor using a message and an inner exception.
		/// </summary>
		/// <param name="message">Message to be displayed to the user.</param>
		/// <param name="inner">Inner exception.</param>
		public HandledException(string message, Exception inner)
			: base(message, inner)
		{
			if (null == message)
			{
				this.defaultMessage = true;
			}
		}

		/// <summary>
		/// Initializes a new instance of the HandledException class 
		/// with the specified serialized data.
		/// </summary>
		/// <param name="info">An serialized data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source.</param>
		[CLSCompliant(false)]
		protected HandledException(ISerializationInfo info, StreamingContext context)
		{
			// Only the flag is restored here; the base Exception state is not read from info.
			if (null == info)
			{
				throw new ArgumentNullException("info");
			}

			this.defaultMessage = info.GetBoolean("defaultMessage");
		}
		#endregion

		#region GetObjectData
		/// <summary>
		/// Gets the serialized exception object
		/// </summary>
		/// <param name="info">An serialized data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (null == info)
			{
				throw new ArgumentNullException("info");
			}

			// Only the default-message flag is written, so the round trip depends on this key name
			// matching the constructor.
			info.AddValue("defaultMessage", this.defaultMessage);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Sets or Gets if the default message is used
		/// </summary>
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

		/// <summary>
		/// Gets a message that describes the current exception. 
		/// </summary>
		public override string Message
		{
			get
			{
				// The resource text replaces base.Message whenever the flag is set, even if a
				// message was passed.
				if (!this.defaultMessage)
				{
					return base.Message;
				}
				else
				{
					return Resources.MSG_EXCEPTION_SHOULD_BE_MANAGED_BY_APPLICATION;
				}
			}
		}
		#endregion

		#region Member
		private bool defaultMessage;
		#endregion
	}
}
