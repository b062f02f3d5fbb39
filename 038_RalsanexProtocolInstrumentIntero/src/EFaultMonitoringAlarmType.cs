/*
 * Fault monitoring alarm kinds; high temperature (0) is the only one.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("4C6F70F3-B1FF-4A71-B8B6-601B98227D7F")]
    public enum EFaultMonitoringAlarmType
    {
        FaultMonitoringAlarmTypeHighTemp = 0
    }
}
