using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The exception that is thrown when the module at an address is not an OTDR module that the
    /// instrument drives.
    /// </summary>
    [Serializable]
    public class InvalidModuleTypeException : Exception
    {
        public InvalidModuleTypeException(object address)
            : base(string.Format(CultureInfo.InvariantCulture, "The module at {0} is not an OTDR module that this instrument drives.", address))
        {
        }

        protected InvalidModuleTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
