using Ralsanex.Kernos;
using Ralsanex.Otdr.Instrument.Properties;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr.Instrument
{
	/// <summary>
	/// Represents the error that occurs when the instrument temperature is out of the list of allowed levels.
	/// </summary>
	[Serializable]
	public class OperatingTemperatureOutOfRangeException : Exception, ISerializableInfo
	{
		/// <summary>
		/// Set only by the parameterless constructor, by a null message with an inner exception, by
		/// the DefaultMessage setter or by deserialization; while true, Message returns the
		/// resource text.
		/// </summary>
		private bool defaultMessage;

		/// <summary>
		/// For future use.
		/// </summary>
		protected OperatingTemperatureOutOfRangeException(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// For future use.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The base fields are written first, then the defaultMessage flag through the wrapper.
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OperatingTemperatureOutOfRangeException"/> class.
		/// </summary>
		public OperatingTemperatureOutOfRangeException()
		{
			// With no message given, the localized resource text is reported instead of the base
			// default.
			defaultMessage = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OperatingTemperatureOutOfRangeException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public OperatingTemperatureOutOfRangeException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OperatingTemperatureOutOfRangeException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
		public OperatingTemperatureOutOfRangeException(string message, Exception innerException)
			: base(message, innerException)
		{
			if (message == null)
			{
				// A null message with an inner exception also falls back to the localized text.
				defaultMessage = true;
			}
		}

		/// <summary>
		/// Constructor used by <see cref="ISerializableInfo"/> implementations.
		/// </summary>
		/// <param name="info">Object that holds the serialized object data set to be used to recreate the object.</param>
		/// <param name="context">Description of the source and destination of the serialized stream.</param>
		[CLSCompliant(false)]
		protected OperatingTemperatureOutOfRangeException(ISerializationInfo info, StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			// Not guarded: a stream without this entry makes deserialization throw instead of
			// falling back to the base message.
			defaultMessage = info.GetBoolean("defaultMessage");
		}

		/// <summary>
		/// Populates the specified <see cref="ISerializationInfo"/> object with the data required to serialize this instance.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> object to populate.</param>
		/// <param name="context">The destination for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// The entry name must match the key read back by the deserializing constructor.
			info.AddValue("defaultMessage", defaultMessage);
		}

		/// <summary>
		/// Gets or sets a value specifying whether to use the default message.
		/// </summary>
		/// <value><see langword="true"/> if the default message should be used; otherwise <see langword="false"/>.</value>
		protected bool DefaultMessage
		{
			get
			{
				return defaultMessage;
			}

			set
			{
				defaultMessage = value;
			}
		}

		/// <summary>
		/// Gets a message that describes the current exception.
		/// </summary>
		/// <value>
		/// The error message that explains the reason for the exception, or an empty string("").
		/// </value>
		public override string Message
		{
			get
			{
				if (defaultMessage)
				{
					// The resource is read at each access, so the text follows the current UI
					// culture.
					return Resources.OperatingTemperatureOutOfRangeExceptionMessage;
				}

				return base.Message;
			}
		}
	}
}
