using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Represents the error that occurs when the OTDR module's controller refuses a configuration
    /// (settings it does not support); the error the controller reported is the inner exception.
    /// </summary>
    [Serializable]
    public class OtdrControllerException : ModuleFailureException
    {
        public OtdrControllerException(string message, COMException innerException)
            : base(message, innerException)
        {
        }
    }
}
