/*
 * NotConnected is 0 and so the default value; the other four mark connected, busy, IP not found
 * and incompatible version, numbered 1 to 4.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>  
    /// Status of the network connection.  
    /// </summary>
    [Guid("D6AE8C88-9FC1-43F3-ACDB-4B6A36242570")]
    public enum EConnectivityStatus
    {
        EConnectivityStatusNotConnected = 0,

        EConnectivityStatusConnected = 1,

        EConnectivityStatusBusy = 2,

        EConnectivityStatusIpNotFound = 3,

        EConnectivityStatusIncompatibleVersion = 4,
    }
}
