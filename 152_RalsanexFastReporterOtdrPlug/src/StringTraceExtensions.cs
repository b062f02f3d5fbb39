namespace Ralsanex.FastReporter.OtdrPlug
{
    internal static class StringTraceExtensions
    {
        /// <summary>Writes the message to the trace listeners (the plug-in's step log).</summary>
        internal static void Trace(this string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
