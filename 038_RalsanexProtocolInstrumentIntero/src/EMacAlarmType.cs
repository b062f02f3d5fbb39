/*
 * MAC alarm kinds; it holds only None, valued 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("6E2DA92D-1A21-44F5-92D7-7E7DA73B48AB")]
    public enum EMacAlarmType
    {
        EMacAlarmTypeNone = 0
    }
}
