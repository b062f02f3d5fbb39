/*
 * Plain exception type deriving from Exception, with the empty, message and
 * message-plus-inner-exception constructors.
 */
using System;

namespace Ralsanex.Common.Ble
{
    public class DisconnectedDeviceException : Exception
    {
        public DisconnectedDeviceException() {}
        public DisconnectedDeviceException(string message) : base(message) { }
        public DisconnectedDeviceException(string message, Exception innerException) : base(message, innerException) { }
    }
}
