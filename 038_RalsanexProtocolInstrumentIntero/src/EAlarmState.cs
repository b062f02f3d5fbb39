/*
 * Lists alarm states as ints, and an unset field reads as Inactive (0), which is distinct from
 * Absent (1).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("0170358A-0418-44F5-81BF-37727B897BEA")]
    public enum EAlarmState
    {
        AlarmStateInactive = 0,
        AlarmStateAbsent = 1,
        AlarmStatePresent = 2,
        AlarmStateMasked = 3
    }
}
