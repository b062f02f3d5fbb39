/*
 * Signals an aborted acquisition and picks its message when it is read. When no explicit message
 * was given, Message falls back to the inner exception's message, or else to a resource string.
 * The defaultMessage flag records that choice, and both serialization paths carry it: the
 * framework overloads wrap SerializationInfo and delegate to the ISerializationInfo ones.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable]
	public class AcquisitionAbortedException : Exception, ISerializableInfo
	{
		public AcquisitionAbortedException()
		{
			defaultMessage = true;
		}

		/// <summary>
		/// A null message here leaves the flag false, so Message returns base.Message rather than
		/// the fallback.
		/// </summary>
		public AcquisitionAbortedException(String message)
			: base(message)
		{
		}

		public AcquisitionAbortedException(String message, Exception innerException)
			: base(message, innerException)
		{
			if (message == null) {
				defaultMessage = true;
			}
		}


		/// <summary>
		/// The base call casts info to SerializationInfoWrapper, so any other ISerializationInfo
		/// implementation fails with InvalidCastException.
		/// </summary>
		[CLSCompliant(false)]
		protected AcquisitionAbortedException(ISerializationInfo info, StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context)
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
			get { return defaultMessage; }
			set { defaultMessage = value; }
		}

		public override String Message
		{
			get {
				// An explicit message, even alongside an inner exception, is returned unchanged
				// through base.Message.
				if (defaultMessage) {
					if (InnerException != null) {
						return InnerException.Message;
					}
					else {
						return Properties.Resources.AcquisitionAbortedExceptionMessage;
					}
				}
				else {
					return base.Message;
				}
			}
		}


		private bool defaultMessage;


#region Framework Serialization

		protected AcquisitionAbortedException(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

#endregion

	}
}
