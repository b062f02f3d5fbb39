/*
 * Exception for an unrecognized document type, optionally carrying that type's name. When
 * defaultMessage is set, Message formats the stored name into a localized template on each read.
 * Constructors that take message text return it unchanged and may still record the name for
 * DocumentType.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class UnknownDocumentTypeException : Exception
	{
		bool defaultMessage;
		/// <summary>
		/// Null unless a constructor with a documentType parameter is used.
		/// </summary>
		readonly string documentType;
		int hResultCode = unchecked(-1073474304);

		/// <summary>
		/// documentType stays null here, and string.Format renders a null argument as an empty
		/// string in the default message.
		/// </summary>
		public UnknownDocumentTypeException()
		{
			this.defaultMessage = true;
		}

		/// <summary>
		/// The inner exception comes first in this signature, unlike the message-first constructors
		/// below.
		/// </summary>
		public UnknownDocumentTypeException(Exception innerException, string documentType) : base(Messages.UnknownDocumentType(documentType), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
			this.documentType = documentType;
		}

		public UnknownDocumentTypeException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public UnknownDocumentTypeException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}

		public UnknownDocumentTypeException(string message, string documentType, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
			this.documentType = documentType;
		}

		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }

		public string DocumentType { get { return this.documentType; } }

		public override string Message
		{
			get
			{
				// Formats with the current culture each time it is read.
				if (this.defaultMessage)
					return Messages.UnknownDocumentType(documentType);
				else
					return base.Message;
			}
		}
	}
}
