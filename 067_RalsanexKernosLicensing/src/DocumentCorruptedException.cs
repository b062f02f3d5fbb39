/*
 * Exception type for corrupted licensing documents. Each constructor assigns the same HResult. The
 * two constructors that take no message text set defaultMessage, so Message fetches the localized
 * resource text again on every read instead of returning fixed text.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class DocumentCorruptedException : Exception
	{
		/// <summary>
		/// While true, Message ignores the base-class text and returns the resource string. Derived
		/// classes can change this through DefaultMessage.
		/// </summary>
		bool defaultMessage;
		int hResultCode = unchecked(-1073475072);

		public DocumentCorruptedException(Exception innerException) : base(Messages.DocumentCorrupted(), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public DocumentCorruptedException()
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public DocumentCorruptedException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public DocumentCorruptedException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}


		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }

		public override string Message
		{
			get
			{
				if (this.defaultMessage)
					return Messages.DocumentCorrupted();
				else
					return base.Message;
			}
		}
	}
}
