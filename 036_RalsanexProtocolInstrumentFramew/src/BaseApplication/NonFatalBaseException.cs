/*
 * Serves as the common base for exceptions of the non-fatal kind. It adds nothing to Exception
 * beyond the four standard constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
	[Serializable]
	public class NonFatalBaseException : Exception
	{
		public NonFatalBaseException() : base()
		{
		}

		public NonFatalBaseException(string message) : base(message)
		{
		}

		public NonFatalBaseException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Needed so that serializable subclasses can chain their own deserialization constructors
		/// to it.
		/// </summary>
		protected NonFatalBaseException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
