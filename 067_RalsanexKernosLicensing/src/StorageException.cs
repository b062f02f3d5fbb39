/*
 * Exception type for storage failures. Each constructor stamps the same HResult. The parameterless
 * and inner-exception forms report the localized resource text, and the string forms report the
 * caller's text.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class StorageException : Exception
	{
		bool defaultMessage;
		int hResultCode = unchecked(-1073473792);

		/// <summary>
		/// The inner exception is kept as InnerException while Message keeps returning the resource
		/// text.
		/// </summary>
		public StorageException(Exception innerException) : base(Messages.Storage(), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public StorageException()
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public StorageException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public StorageException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}

		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }

		public override string Message
		{
			get
			{
				if (this.defaultMessage)
					return Messages.Storage();
				else
					return base.Message;
			}
		}
	}
}
