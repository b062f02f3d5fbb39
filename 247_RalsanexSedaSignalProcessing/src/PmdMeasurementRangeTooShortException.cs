using System;
using Ralsanex.Seda.SignalProcessing.Properties;

namespace Ralsanex.Seda.SignalProcessing
{
	/// <summary>
	/// The exception that is thrown when the PMD measurement range is too short.
	/// </summary>
	[Serializable]
	public class PmdMeasurementRangeTooShortException : UnableToMeasureException
	{
		/// <summary>
		/// Initializes a new instance of the PmdMeasurementRangeTooShortException class.
		/// </summary>
		public PmdMeasurementRangeTooShortException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PmdMeasurementRangeTooShortException class with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public PmdMeasurementRangeTooShortException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PmdMeasurementRangeTooShortException class with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public PmdMeasurementRangeTooShortException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Gets a message that describes the current exception.
		/// </summary>
		public override string Message
		{
			get
			{
				// A caller's own message is returned only while DefaultMessage is false; otherwise
				// the standard localized text replaces it, even when a message was passed to the
				// constructor.
				if (DefaultMessage == false)
				{
					return base.Message;
				}
				else
				{
					// The resource is looked up on every read of Message, so this class never
					// stores the text itself.
					return Resources.PmdMeasurementRangeTooShortExceptionMessage;
				}
			}
		}
	}
}
