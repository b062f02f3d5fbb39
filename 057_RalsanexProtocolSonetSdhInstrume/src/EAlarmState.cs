/*
 * Alarm states exchanged with COM as integers; Inactive is zero, so an unset value reads as
 * AlarmStateInactive.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("F0C871EC-4D24-4CCD-82AE-4176948017B9")]
    public enum EAlarmState
    {
        AlarmStateAbsent = 1,
        AlarmStateInactive = 0,
        AlarmStatePresent = 2
    }
}
