using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using Ralsanex.Kernos.Properties;

namespace Ralsanex.Kernos
{
	/// <summary>Exception thrown when the file format is not supported.</summary>
	/// <remarks/>
	[Serializable()]
	//we want special ctor only
	[SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
	public class InvalidDataFormatException : Exception, ISerializableInfo
	{
		/// <summary>
		/// True only for the constructor without arguments and the fileName constructor. The
		/// message constructors leave it false so the caller's text is shown.
		/// </summary>
		private bool defaultMessage;
		/// <summary>
		/// The initializer does not run on deserialization. The value read from the file is used as
		/// it is, and may be null.
		/// </summary>
		private readonly string fileName = string.Empty;
		private readonly string[] supportedFileExtensions;

		/// <summary>The InvalidDataFormat constructor.</summary>
		public InvalidDataFormatException()
		{
			defaultMessage = true;
		}

        /// <summary>The InvalidDataFormat constructor.</summary>
        /// <param name="fileName">The fileName.</param>
        /// <param name="supportedFileExtensions">The supported file extensions.</param>
		public InvalidDataFormatException(string fileName,
										  params string[] supportedFileExtensions)
		{
			defaultMessage = true;
			// A null or empty name is stored as empty, so Message falls back to the text that
			// names no file.
			if (String.IsNullOrEmpty(fileName))
			{
				this.fileName = String.Empty;
			}
			else
			{
				this.fileName = fileName;
			}
			// The caller's array is stored by reference, not copied, and may be null.
			this.supportedFileExtensions = supportedFileExtensions;
		}

        /// <summary>The InvalidDataFormat constructor.</summary>
        /// <param name="message">The message.</param>
        public InvalidDataFormatException(string message)
			: base(message)
		{
		}

        /// <summary>The InvalidDataFormat constructor.</summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner exception.</param>
		public InvalidDataFormatException(string message, Exception inner)
			: base(message, inner)
		{
		}

        /// <summary>The InvalidDataFormat constructor.</summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
		protected
			InvalidDataFormatException(ISerializationInfo info, StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context)
		{
			// The base constructor has already cast and used info, so a null there fails before
			// this check.
			if (info == null)
				throw new ArgumentNullException("info");

			defaultMessage = info.GetBoolean("defaultMessage");
			fileName = info.GetString("fileName");
			// GetValue with the array type puts back a null array as null, and any missing key
			// throws.
			supportedFileExtensions =
				(string[])info.GetValue("supportedFileExtensions", typeof(string[]));
		}

		#region ISerializable Members

		/// <summary>The GetObjectData function fills a SerializationInfo with this object's serializable
		///          information.
		/// </summary>
		/// <param name="info">The object holding the serialized data associated with this exception.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">info is null.</exception>
        /// <exception cref="T:System.Security.SecurityException">
		///   The caller does not have the required permission.
		/// </exception>
        [CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("defaultMessage", defaultMessage);
			info.AddValue("fileName", fileName);
			// Written as an object value, so a null array is written as null.
			info.AddValue("supportedFileExtensions", supportedFileExtensions);
		}
		#endregion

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

		/// <summary>Gets the FileName.</summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
		}

        /// <summary>Gets the SupportedFileExtensions.</summary>
        public string[] SupportedFileExtensions
		{
			get
			{
				return supportedFileExtensions;
			}
		}

        /// <summary>Gets the Message.</summary>
        public override string Message
		{
			get
			{
				// The supported extensions never appear in the message. Only the file name can
				// change the text.
				if (defaultMessage)
				{
					if (String.IsNullOrEmpty(fileName))
					{
						return Resources.InvalidDataFormatExceptionMessage;
					}
					// The resource string must contain a {0} placeholder, which takes the file
					// name, for example "a.sor".
					return
						String.Format(Resources.InvalidDataFormatExceptionMessageFileName,
									  fileName);
				}

				return base.Message;
			}
		}

		// The special constructor is used to deserialize values.
		/// <summary>Initializes a new instance of the class.</summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data
        ///          about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information
		///          about the source or destination.</param>
        /// <exception
        ///   cref="T:System.ArgumentNullException">The info parameter is null.</exception>
        protected InvalidDataFormatException(SerializationInfo info,
											 StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}


        /// <summary>The GetObjectData function fills a SerializationInfo with this object's serializable
        ///          information.
        /// </summary>
        /// <param name="info">The object holding the serialized data associated with this exception.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        /// <exception
        ///   cref="T:System.ArgumentNullException">The info parameter is null.</exception>
        /// <exception
        ///   cref="T:System.Security.SecurityException">The caller does not have
        ///          the required permission.</exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info,
										   StreamingContext context)
		{
			// Base exception fields are written first, then this class's fields through the
			// wrapper.
			base.GetObjectData(info, context);
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
