using System;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// This class is used to report an error raised by a query object.
    /// </summary>
    public class QueryException : Exception
    {
        /// <summary>
        /// The exception is written to the trace when it is constructed, even if it is never
        /// thrown.
        /// </summary>
        public QueryException(string source, string message) : base(message)
        {
            Source = source;
            System.Diagnostics.Trace.WriteLine(this);
        }

        /// <summary>
        /// Keeps the underlying cause as the inner exception.
        /// </summary>
        public QueryException(string source, string message, Exception cause) : base(message, cause)
        {
            Source = source;
            System.Diagnostics.Trace.WriteLine(this);
        }
    }
}
