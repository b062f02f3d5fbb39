/*
 * OAM alarm kinds: critical event (0), dying gasp (1) and link fault (2).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{                                          
    [Guid("1E787C5F-CEBD-41E8-83F4-6A00C431F84A")]
    public enum EOamAlarmType
    {
        OamAlarmTypeCriticalEvent = 0,

        OamAlarmTypeDyingGasp = 1,

        OamAlarmTypeLinkFault = 2
    }
}
