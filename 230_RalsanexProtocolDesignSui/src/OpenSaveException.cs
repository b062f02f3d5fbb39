using System.Diagnostics;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// OpenSaveException : This exception is used in the Open and save dialog boxes.
	/// </summary>
	public class OpenSaveException : System.Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param> Source
		/// <param> message
		public  OpenSaveException(string source,string message) : base(message )
		{
            // Source is set before tracing, so the trace line includes the caller-given source.
            Source = source;
			// Every construction is traced, even if the exception is never thrown.
			Trace.WriteLine ( this );
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param> Source
		/// <param> message
		/// <param> cause
		public OpenSaveException(string source,string message, System.Exception cause) : base (message,cause)
		{
		    Source = source;
			Trace.WriteLine ( this );
		}

	}
}
