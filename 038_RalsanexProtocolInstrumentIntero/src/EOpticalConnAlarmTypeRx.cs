/*
 * Receive-side optical alarm kinds: LOS 0, frequency 1 and tuning 4, with 2 and 3 unnamed.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("53EE2C3A-655F-4598-AFE3-E65816265BB5")]
    public enum EOpticalConnAlarmTypeRx
    {
        OptConnAlarmTypeRxLos = 0,

        OptConnAlarmTypeRxFrequency = 1,

        OptConnAlarmTypeRxTuning = 4
    }
}
