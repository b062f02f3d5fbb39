using System;

namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
    /// <summary>
    /// Signal processing exception
    /// </summary>
    public class SignalProcessingException : Exception
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message</param>
        public SignalProcessingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner exception</param>
        public SignalProcessingException(string message, Exception innerException)
            : base(message, innerException)
        { }

    }
}
