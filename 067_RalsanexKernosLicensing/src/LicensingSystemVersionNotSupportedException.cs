/*
 * Exception carrying an unsupported licensing-system version number. Constructors that take the
 * version store it for the LicensingSystemVersion property. When no message is supplied, Message
 * formats that number into a localized template on every read. Constructors given explicit text
 * return that text instead.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class LicensingSystemVersionNotSupportedException : Exception
	{
		bool defaultMessage;
		/// <summary>
		/// Stays 0 for the constructors that take no version, including the parameterless one.
		/// </summary>
		readonly int licensingSystemVersion;
		int hResultCode = unchecked(-1073474304);


		/// <summary>
		/// defaultMessage is true but no version is given, so Message formats the template with 0.
		/// </summary>
		public LicensingSystemVersionNotSupportedException()
		{
			this.defaultMessage = true;
		}

		public LicensingSystemVersionNotSupportedException(int licensingSystemVersion)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
			this.licensingSystemVersion = licensingSystemVersion;
		}

		/// <summary>
		/// The base receives the formatted text too, but Message still re-formats from the stored
		/// version because defaultMessage is true.
		/// </summary>
		public LicensingSystemVersionNotSupportedException(int licensingSystemVersion, Exception innerException) : base (Messages.LicensingSystemVersionNotSupported(licensingSystemVersion), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
			this.licensingSystemVersion = licensingSystemVersion;
		}

		/// <summary>
		/// Keeps the caller's message while still recording the version for callers that inspect
		/// LicensingSystemVersion.
		/// </summary>
		public LicensingSystemVersionNotSupportedException(int licensingSystemVersion, string message, Exception innerException) : base (message, innerException)
		{
			this.HResult = hResultCode;
			this.licensingSystemVersion = licensingSystemVersion;
		}

		public LicensingSystemVersionNotSupportedException(string message) : base (message)
		{
			this.HResult = hResultCode;;
		}

		public LicensingSystemVersionNotSupportedException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}

		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }

		public int LicensingSystemVersion { get { return this.licensingSystemVersion; } }

		public override string Message
		{
			get
			{
				// Formats with the current culture at read time; a version of 3, for example, is
				// passed as the sole argument to the resource template.
				if (this.defaultMessage)
					return Messages.LicensingSystemVersionNotSupported(licensingSystemVersion);
				else
					return base.Message;
			}
		}
	}
}
