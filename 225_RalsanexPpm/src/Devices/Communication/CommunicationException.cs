using System;

namespace Ralsanex.Ppm.Devices.Communication
{
    /// <summary>
    /// A BLE exchange with the meter failed; the Safe services turn it into CommunicationFailed.
    /// </summary>
    public class CommunicationException : Exception
    {
        public CommunicationException() { }

        public CommunicationException(string message) : base(message) { }

        public CommunicationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
