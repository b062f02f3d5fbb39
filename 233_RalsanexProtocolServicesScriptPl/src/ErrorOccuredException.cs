using System;
using System.Runtime.Serialization;
using Ralsanex.Protocol.Services.Script.Player.Resources;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Thrown when a script can't be compiled or run; the details are on the error console.
	/// </summary>
	[Serializable()]
	public class ErrorOccuredException : ApplicationException
	{
		/// <summary>
		/// Creates the exception with the default message.
		/// </summary>
		public ErrorOccuredException() : base(ResourceHelper.ErrorOccured())
		{
		}

		/// <summary>
		/// Creates the exception with the message passed in.
		/// </summary>
		/// <param name="message">Represents the error message.</param>
		public ErrorOccuredException(string message) : base(message)
		{
		}

		protected ErrorOccuredException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
