/*
 * Optical power status: Unknown 0, then Normal, Warning and Alarm rising to 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("FC2C14D6-FF25-432D-882A-FDEB086164AA")]
    public enum EOpticalConnPowerStatus
    {
        OptConnPowerStatusUnknown = 0,

        OptConnPowerStatusNormal = 1,

        OptConnPowerStatusWarning = 2,

        OptConnPowerStatusAlarm = 3
    }
}
