/*
 * Exception type for unknown keys, with three constructors. Each sets one HResult. Only the
 * parameterless form switches Message to the localized resource text; the others keep the caller's
 * message.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Licensing
{
	[Serializable]
	public class UnknownKeyException : Exception
	{
		bool defaultMessage;
		int hResultCode = unchecked(-1073475328);

		/// <summary>
		/// This type has no inner-exception-only constructor, so this is the only path to the
		/// default resource message.
		/// </summary>
		public UnknownKeyException()
		{
			this.HResult = hResultCode;
			this.defaultMessage = true;
		}

		public UnknownKeyException(string message) : base(message)
		{
			this.HResult = hResultCode;
		}

		public UnknownKeyException(string message, Exception innerException) : base(message, innerException)
		{
			this.HResult = hResultCode;
		}
		
		protected bool DefaultMessage { get { return this.defaultMessage; } set { this.defaultMessage = value; } }
		
		public override string Message
		{
			get
			{
				if (this.defaultMessage)
					return Messages.UnknownKey();
				else
					return base.Message;
			}
		}
	}
}
