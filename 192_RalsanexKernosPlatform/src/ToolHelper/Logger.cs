namespace Ralsanex.Kernos.Platform.ToolHelper
{
    /// <summary>
    /// Log of Detection: verbose and error lines go to the trace listeners.
    /// </summary>
    internal static class Logger
    {
        private const string Category = "Ralsanex.Kernos.Platform.Detection";

        internal static void Verbose(string message)
        {
            System.Diagnostics.Trace.WriteLine(message, Category);
        }

        internal static void Error(string message)
        {
            System.Diagnostics.Trace.TraceError("{0}: {1}", Category, message);
        }
    }
}
