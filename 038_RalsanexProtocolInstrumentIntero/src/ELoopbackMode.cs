/*
 * Loopback mode: UDP/TCP (0), IP, Ethernet, Ethernet unicast, or transparent (4).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("FB120798-5135-4591-87A7-5EC3B42CEA70")]
    public enum ELoopbackMode
    {
        LoopbackModeUDPTCP = 0,

        LoopbackModeIP = 1,

        LoopbackModeEthernet = 2,

        LoopbackModeEthernetUnicast = 3,

        LoopbackModeTransparent = 4
    }
}
