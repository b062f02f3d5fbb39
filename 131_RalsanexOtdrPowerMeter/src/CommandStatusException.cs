namespace Ralsanex.Otdr.PowerMeter {
	using System;
	using Ralsanex.Kernos;
	
	/// <summary>
	/// A class represent an N327x series command escaped error.
	/// </summary>
	[Serializable]
	public class CommandStatusException : Exception, ISerializableInfo {
		private bool defaultMessage = false;
		private int errorCode;
		/// <summary>
		/// Starts empty so that an instance with no instrument comment yields the plain default
		/// message.
		/// </summary>
		private string comment = String.Empty;

		/// <summary>
		/// Constructor for an CommandStatusException class 
		/// </summary>
		public CommandStatusException() {
			defaultMessage = true;
		}

		/// <summary>
		/// Constructor for an CommandStatusException class with message  
		/// </summary>
		/// <param name="message">The exception message</param>
		public CommandStatusException(string message) : base(message) {
		}

		/// <summary>
		/// Constructor for an CommandStatusException class with message 
		/// </summary>
		/// <param name="message">The exception message</param>
		/// <param name="innerException">The exception inner error</param>
		public CommandStatusException(string message, Exception innerException) : base(message, innerException) {
			// A null message falls back to the generated text rather than the base message.
			if (message == null)
				defaultMessage = true;
		}

		/// <summary>
		/// Constructor for an CommandStatusException class with message 
		/// </summary>
		/// <param name="errorCode">
		/// A value indicating the error code returned by the instrument.
		/// </param>
		/// <param name="comment">
		/// A string representing an error message returned by the instrument.
		/// </param>
		internal CommandStatusException(int errorCode, string comment) {
			// No message is passed to the base, so Message is always built from the code and
			// comment.
			this.defaultMessage = true;
			this.errorCode = errorCode;
			this.comment = comment;
		}

		/// <summary>
		/// Constructor for serialization purposes.
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		[CLSCompliant(false)]
		protected CommandStatusException(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(((SerializationInfoWrapper)info).SerializationInfo, context) {
			// These key names must match the ones written in GetObjectData exactly, or reading
			// fails for exceptions serialized with the other spelling.
			this.defaultMessage = info.GetBoolean("defaultMessage");
			this.errorCode = info.GetInt32("errorCode");
			this.comment = info.GetString("comment");
		}

		/// <summary>
		/// Gets serialization info
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			info.AddValue("defaultMessage", this.defaultMessage);
			info.AddValue("errorCode", this.errorCode);
			info.AddValue("comment", this.comment);
		}

		/// <summary>
		/// Gets/sets the default message state
		/// </summary>
		protected bool DefaultMessage {
			get { return this.defaultMessage; }
			set { this.defaultMessage = value; }
		}

		/// <summary>
		/// Gets the exception message
		/// </summary>
		public override string Message {
			get {
                if (this.defaultMessage) {
                    // A zero code with a null or empty comment means the instrument gave no
                    // detail, so the plain text is used. Any nonzero code or any comment text
                    // selects the detailed form.
                    if (this.errorCode == 0 && string.IsNullOrEmpty(this.comment)) {
                        return string.Format(Properties.Resources.CommandStatusExceptionMessage);
                    } else {
                        // The code and comment are passed in that order, so the resource text must
                        // place the code at {0} and the comment at {1}.
                        return string.Format(Properties.Resources.CommandStatusExceptionMessageWithInfo, this.errorCode, this.comment);
                    }
                } else {
                    return base.Message;
                }
			}
		}

		/// <summary>
		/// Gets the error code returned by the instrument.
		/// </summary>
		public int ErrorCode {
			get { return this.errorCode; }
		}

		/// <summary>
		/// Gets the comment string returned by the instrument.
		/// </summary>
		public string Comment {
			get { return this.comment; }
		}

		/// <summary>
		/// Constructor for serialization purposes .NET 1.1 compatibility
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		protected CommandStatusException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		/// <summary>
		/// Gets serialization info .NET 1.1 compatibility
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// Exception's own fields are written first under the standard names, then this class's
			// three keys; the serialization constructor restores them in the same order.
			base.GetObjectData(info, context);
			// The wrapper adapts the standard SerializationInfo so the same key-writing method
			// serves both serialization interfaces.
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
