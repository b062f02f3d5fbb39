using System;

namespace Ralsanex.Platform.GPS
{
    /// <summary>
    /// Thrown by GpsClient when the first call through the IPC proxy fails. The cause is kept as
    /// the inner exception.
    /// </summary>
    public class ServiceNotReachableException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceNotReachableException"/> class.
        /// </summary>
        public ServiceNotReachableException() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceNotReachableException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public ServiceNotReachableException(string message, Exception innerException) : base(message, innerException) { }
    }
}
