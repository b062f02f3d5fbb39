namespace Ralsanex.Otdr.Instrument.Eeprom {
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Runtime.Serialization;

	using Ralsanex.Kernos;
	using Ralsanex.Otdr.Instrument.Properties;

	/// <summary>Exception raised when the Ralsanex.Otdr.Instrument.Eeprom
	/// library encounters an unknown EEPROM version.</summary>
	[System.Serializable]
	public class UnknownEepromVersionException : System.Exception, ISerializableInfo {
		private bool defaultMessage;
		private bool writing;
		private string objectName;
		private int version;

		public UnknownEepromVersionException() {
			defaultMessage = true;
		}
		public UnknownEepromVersionException(string message)
			: base(message) {
		}
		public UnknownEepromVersionException(string message, System.Exception innerException)
			: base(message, innerException) {

			// With a null message, the built-in text is used in place of the base message.
			if (message == null) {
				defaultMessage = true;
			}
		}
		/// <summary>
		/// defaultMessage is set so that Message builds its text from the object name, version and
		/// direction.
		/// </summary>
		public UnknownEepromVersionException(bool writing, string objectName, int version) {
			defaultMessage = true;
			this.writing = writing;
			this.objectName = objectName;
			this.version = version;
		}

		/// <summary>Initializes a new instance of the <see cref="UnknownEepromVersionException"/> class.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		[System.CLSCompliant(false)]
		protected UnknownEepromVersionException(ISerializationInfo info, StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context) {
			// All four keys are required here; unlike the EEPROM containers, a missing key throws.
			defaultMessage = info.GetBoolean("defaultMessage");
			writing = info.GetBoolean("writing");
			objectName = info.GetString("objectName");
			version = info.GetInt32("version");
		}

		[System.CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			info.AddValue("defaultMessage", defaultMessage);
			info.AddValue("writing", writing);
			info.AddValue("objectName", objectName);
			info.AddValue("version", version);
		}

		protected bool DefaultMessage {
			get { return defaultMessage; }
			set { defaultMessage = value; }
		}

		/// <summary>True if writing fields/properties was occurring when the exception
		/// was raised.</summary>
		public bool IsWriting {
			get { return writing; }
		}

		/// <summary>True if reading fields/properties was occurring when the exception
		/// was raised.</summary>
		public bool IsReading {
			get { return !writing; }
		}

		/// <summary>The name of the object type.</summary>
		public string ObjectName {
			get { return objectName; }
		}

		/// <summary>The version that could not be understood.</summary>
		public int Version {
			get { return version; }
		}

		/// <summary>The message with a description of why the exception was thrown.</summary>
		public override string Message {
			get {
				if (defaultMessage) {
					// Without an object name, the message falls back to the generic resource text.
					if (string.IsNullOrEmpty(objectName)) {
						return Properties.Resources.UnknownEepromVersionExceptionMessage;
					}
					if (writing) {
						return string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnknownEepromVersionExceptionMessageWriteVersion, objectName, version);
					}
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnknownEepromVersionExceptionMessageReadVersion, objectName, version);
				}
				return base.Message;
			}
		}

		protected UnknownEepromVersionException(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The base fields go in first; the info carries both the base data and this type's
			// data.
			base.GetObjectData(info, context);
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
