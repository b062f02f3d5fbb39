/*
 * Exception type for unauthorized execution, built like the other licensing exceptions. Every
 * constructor assigns one fixed HResult. Only the parameterless and inner-exception constructors
 * switch Message to the resource text; a caller-supplied message is returned unchanged.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class ExecutionUnauthorizedException : Exception
	{
		bool defaultMessage;
		int hResultCode = unchecked(-1073475584);


		public ExecutionUnauthorizedException(Exception innerException) : base(Messages.ExecutionUnauthorized(), innerException)
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public ExecutionUnauthorizedException()
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public ExecutionUnauthorizedException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public ExecutionUnauthorizedException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}

		/// <summary>
		/// Re-reads the resource on each access, so the text follows the current UI culture of the
		/// thread reading it, not the culture at construction.
		/// </summary>
		public override string Message
		{
			get
			{
				if (this.defaultMessage)
					return Messages.ExecutionUnauthorized();
				else
					return base.Message;
			}
		}

		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }
	}
}
