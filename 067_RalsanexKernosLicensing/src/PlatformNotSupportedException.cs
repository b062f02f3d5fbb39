/*
 * Licensing-specific exception for unsupported platforms. Every constructor assigns one HResult,
 * and a missing message makes Message fall back to the localized resource text.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// Inside this namespace the simple name binds to this type rather than
	/// System.PlatformNotSupportedException, because the enclosing namespace is searched before
	/// using directives.
	/// </summary>
	[Serializable]
	public class PlatformNotSupportedException : Exception
	{
		bool defaultMessage;
		int hResultCode = unchecked(-1073474048);

		public PlatformNotSupportedException(Exception innerException) : base(Messages.PlatformNotSupported(), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public PlatformNotSupportedException()
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public PlatformNotSupportedException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public PlatformNotSupportedException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}

		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }
		
		/// <summary>
		/// Reads the resource each time, so a changed UI culture shows up in later reads.
		/// </summary>
		public override string Message
		{
			get
			{
				if (this.defaultMessage)
					return Messages.PlatformNotSupported();
				else
					return base.Message;
			}
		}
	}
}
