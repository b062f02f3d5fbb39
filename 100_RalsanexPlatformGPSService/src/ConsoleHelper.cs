using System;

namespace Ralsanex.Platform.GPS.Service
{
    /// <summary>
    /// The flag is static, so the console host and the service share it. Output is dropped unless
    /// IsConsoleMode is set, because a service has no console window.
    /// </summary>
    public static class ConsoleHelper
    {
        /// <summary>
        /// Gets or sets a value indicating whether the service is in the console
        /// mode or the normal service mode.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is console mode; otherwise, <c>false</c>.
        /// </value>
        public static bool IsConsoleMode { get; set; }

        /// <summary>
        /// Console.WriteLine calls even when running as a service.
        /// </summary>
        /// <param name="value">Text to print to the console (service mode).</param>
        internal static void WriteLine(string value)
        {
            if (IsConsoleMode)
                Console.WriteLine(value);
        }
    }
}
