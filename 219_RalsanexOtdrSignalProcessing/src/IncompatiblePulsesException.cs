using System;
using Ralsanex.Otdr.SignalProcessing.Properties;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Thrown when a trace is compared with one whose pulse is more than four times longer or shorter.
    /// </summary>
    [Serializable]
    public class IncompatiblePulsesException : Exception
    {
        public IncompatiblePulsesException()
            : base(Resources.IncompatiblePulsesExceptionMessage)
        {
        }
    }
}
