/*
 * Signals corrupted EEPROM data and substitutes a resource text for the message when none was
 * given. The defaultMessage flag records that choice and travels through serialization. The
 * SerializationInfo overloads wrap the info and defer to the ISerializationInfo ones, which read
 * or write the flag.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Otdr.PowerMeter.Properties;

namespace Ralsanex.Otdr.PowerMeter
{
	[Serializable()]
	public class CorruptedEepromDataException: Exception, ISerializableInfo
	{
		private bool defaultMessage;
		public CorruptedEepromDataException()
		{
			defaultMessage = true;
		}
		public CorruptedEepromDataException(string message): base(message)
		{
		}
		public CorruptedEepromDataException(string message, Exception innerException): base(message, innerException)
		{
			// A null message passed with an inner exception still gets the resource text, but the
			// single-string constructor leaves the flag false.
			if(message == null) defaultMessage = true;
		}
		/// <summary>
		/// The cast requires the info to be a SerializationInfoWrapper, and the base Exception
		/// state is restored from the wrapped SerializationInfo before the flag is read.
		/// </summary>
		[CLSCompliant(false)]
		protected CorruptedEepromDataException(ISerializationInfo info, StreamingContext context): base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			defaultMessage = info.GetBoolean("defaultMessage");
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.AddValue("defaultMessage", defaultMessage);
		}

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
		public override string Message
		{
            get
            {
				if(defaultMessage)
					return Ralsanex.Otdr.PowerMeter.Properties.Resources.CorruptedEepromDataExceptionMessage;
				return base.Message;
            }
		}
		protected CorruptedEepromDataException(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
		{
		}
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first, so the Exception fields sit beside the flag in the same
			// info.
			base.GetObjectData(info, context);
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
