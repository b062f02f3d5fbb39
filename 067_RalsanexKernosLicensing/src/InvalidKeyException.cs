/*
 * Exception type for invalid keys. All four constructors assign one shared HResult. When no
 * message text is passed, Message pulls the localized text from Messages each time it is read.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class InvalidKeyException : Exception
	{
		bool defaultMessage;
		int hResultCode = unchecked(-1073474816);

		/// <summary>
		/// The resource text is also handed to the base class, so InnerException and the base
		/// message agree even though Message reads the resource afresh.
		/// </summary>
		public InvalidKeyException(Exception innerException) : base(Messages.InvalidKey(), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public InvalidKeyException()
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public InvalidKeyException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public InvalidKeyException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}

		public override string Message
		{
			get
			{
				if (this.defaultMessage)
					return Messages.InvalidKey();
				else
					return base.Message;
			}
		}

		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }
	}
}
