/*
 * Defines three internal exception types for module and platform EPROM failures; each passes its
 * message and inner exception unchanged to System.Exception.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System;

    internal class ReadModuleEpromException : System.Exception {
        /// <summary>
        /// Callers must supply a message and the underlying exception together, because no other
        /// constructor is declared.
        /// </summary>
        public ReadModuleEpromException(string message, Exception innerException) : base(message, innerException) {}
    }

    internal class WriteModuleEpromException : System.Exception {
        public WriteModuleEpromException(string message, Exception innerException) : base(message, innerException) {}
    }

    internal class PlatformEpromException : System.Exception {
        public PlatformEpromException(string message, Exception innerException) : base(message, innerException) {}
    }
}
