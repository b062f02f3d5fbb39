/*
 * Exception type for invalid serial numbers, with the same four-constructor pattern as the others.
 * Constructors without message text set defaultMessage so Message returns the resource text; the
 * string constructors keep the caller's text.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class InvalidSerialNumberException : Exception
	{
		bool defaultMessage;
		int hResultCode = unchecked(-1073474560);

		public InvalidSerialNumberException(Exception innerException) : base(Messages.InvalidSerialNumber(), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public InvalidSerialNumberException()
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public InvalidSerialNumberException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public InvalidSerialNumberException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}

		public override string Message
		{
			get
			{
				if (this.defaultMessage)
					return Messages.InvalidSerialNumber();
				else
					return base.Message;
			}
		}

		/// <summary>
		/// Setting this to true in a derived class replaces any caller message with the resource
		/// text.
		/// </summary>
		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }
	}
}
