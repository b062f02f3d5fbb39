/*
 * Wraps report-format errors with the reporting component's name as Source, and writes each new
 * instance to the Trace listeners as it is constructed.
 */
namespace Ralsanex.Protocol.ReportGeneration.UI
{
    using System;
    using System.Diagnostics;

    public sealed class ReportFormatsException : Exception
    {
        public ReportFormatsException(string source, string message)
            : base(message)
        {
            Source = source;
            Trace.WriteLine(this);
        }

        public ReportFormatsException(string source, string message, Exception cause)
            : base(message, cause)
        {
            Source = source;
            Trace.WriteLine(this);
        }
    }
}
