using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;

namespace Ralsanex.Kernos
{
    /// <summary>Exception thrown when a conversion was not possible.</summary>
	/// <remarks/>
    [Serializable]
	//we need more than one ctor.
	[SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
	internal class ImpossibleConvertException : Exception, ISerializableInfo
	{
		/// <summary>
		/// When true, Message is built from the units instead of from the text passed to the base
		/// constructor.
		/// </summary>
		private bool defaultMessage;
		private readonly Unit originalUnit;
		private readonly Unit newUnit;

		/// <summary>The ImpossibleConvertException default constructor.</summary>
		public ImpossibleConvertException()
		{
			// Both units keep their default value here, so Message takes the branch that uses no
			// units only if that default equals Unit.NotUsed.
			defaultMessage = true;
		}

        /// <summary>The ImpossibleConvertException constructor.</summary>
        /// <param name="originalUnit">The orignal unit.</param>
        /// <param name="newUnit">The new unit.</param>
        [CLSCompliant(false)]
		public ImpossibleConvertException(Unit originalUnit, Unit newUnit)
		{
			this.originalUnit = originalUnit;
			this.newUnit = newUnit;
			defaultMessage = true;
		}

		/// <summary>The ImpossibleConvertException constructor.</summary>
		/// <param name="message">The message.</param>
		public ImpossibleConvertException(string message)
			: base(message)
		{
		}

        /// <summary>The ImpossibleConvertException constructor.</summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner exception.</param>
        public ImpossibleConvertException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>The ImpossibleConvertException constructor.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected ImpossibleConvertException(ISerializationInfo info, StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			// This check runs after the base constructor has already cast and used info, so a null
			// there fails before this line.
			if (info == null)
				throw new ArgumentNullException("info");

			// These keys are read with no fallback, so data written without them throws a
			// SerializationException.
			defaultMessage = info.GetBoolean("defaultMessage");
			originalUnit = (Unit)info.GetInt32("originalUnit");
			newUnit = (Unit)info.GetInt32("newUnit");
		}

		#region ISerializable Members

		/// <summary>The GetObjectData function fills a SerializationInfo with this object's serializable
		///          information.
		/// </summary>
		/// <param name="info">The object holding the serialized data associated with this exception.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="T:System.Security.SecurityException">
		///   The caller does not have the required permission.
		/// </exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Adds only this class's fields. The base exception fields are written by the override
			// that calls base.GetObjectData first.
			info.AddValue("defaultMessage", defaultMessage);
			info.AddValue("originalUnit", (int)originalUnit);
			info.AddValue("newUnit", (int)newUnit);
		}
		#endregion ISerializable Members

		/// <summary>Gets or sets the DefaultMessage.</summary>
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

		/// <summary>Gets the OriginalUnit.</summary>
        [CLSCompliant(false)]
		public Unit OriginalUnit
		{
			get
			{
				return originalUnit;
			}
		}

        /// <summary>Gets the NewUnit.</summary>
        [CLSCompliant(false)]
        public Unit NewUnit
		{
			get
			{
				return newUnit;
			}
		}

        /// <summary>Gets the error message of this exception.</summary>
		public override string Message
		{
			get
			{
				if (defaultMessage)
				{
					// The text without units is used only when neither unit was given. If only one
					// is set, both are still passed to the message.
					if (originalUnit == Unit.NotUsed && newUnit == Unit.NotUsed)
					{
						return Messages.ImpossibleConvert();
					}
					return Messages.ImpossibleConvert(originalUnit, newUnit);
				}

				// Used by the message-based constructors, where defaultMessage stays false.
				return base.Message;
			}
		}

        // The special constructor is used to deserialize values.
        /// <summary>Initializes a new instance of the ImpossibleConvertException class.</summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data
		///          about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information
        ///          about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">info is null.</exception>
        protected ImpossibleConvertException(SerializationInfo info,
											 StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}


        /// <summary>The GetObjectData function fills a SerializationInfo with this object's serializable
        ///          information.
        /// </summary>
        /// <param name="info">The object holding the serialized data associated with this exception.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info,
										   StreamingContext context)
		{
			// The base exception data is written first, then this class's keys are added to the
			// same info object.
			base.GetObjectData(info, context);
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
