using System;
using System.Diagnostics;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Single exception type for the library; Source holds the class name that raised it.
	/// </summary>
	public class ReportGenerationException : System.Exception
	{
		/// <summary>Constructor.</summary>
		/// <param name="source">Originating class name.</param>
		/// <param name="message">Error message.</param>
		public ReportGenerationException(string source, string message) : base(message)
		{
			base.Source = source;
			// Every construction is traced, even if the exception is caught later.
			Trace.WriteLine(this);
		}

		/// <summary>Constructor.</summary>
		/// <param name="source">Originating class name.</param>
		/// <param name="message">Error message.</param>
		/// <param name="cause">'Inner Exception'.</param>
		public ReportGenerationException(string source, string message, Exception cause) : base(message, cause)
		{
			base.Source = source;
			Trace.WriteLine(this);
		}
	}
}
