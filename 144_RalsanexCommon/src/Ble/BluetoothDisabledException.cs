/*
 * Plain exception type deriving from Exception, offering the empty, message and
 * message-plus-inner-exception constructors.
 */
using System;

namespace Ralsanex.Common.Ble
{
    public class BluetoothDisabledException : Exception
    {
        public BluetoothDisabledException() { }
        public BluetoothDisabledException(string message) : base(message) { }
        public BluetoothDisabledException(string message, Exception innerException) : base(message, innerException) { }
    }
}
