using System;
using System.Diagnostics;

namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Exception raised when a report cannot be generated.
    /// </summary>
    public class ReportGenerationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        /// </summary>
        /// <param name="source">The source of the error.</param>
        /// <param name="message">The error message.</param>
        public ReportGenerationException(string source, string message)
            : base(message)
        {
            // Source is set after the base constructor, so the trace line below already shows it.
            Source = source;
            // Every report error is traced when it is built, whether or not it is caught later.
            Trace.WriteLine(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportGenerationException"/> class.
        /// </summary>
        /// <param name="source">The source of the error.</param>
        /// <param name="message">The error message.</param>
        /// <param name="cause">The inner exception.</param>
        public ReportGenerationException(string source, string message, Exception cause)
            : base(message, cause)
        {
            Source = source;
            Trace.WriteLine(this);
        }
    }
}
