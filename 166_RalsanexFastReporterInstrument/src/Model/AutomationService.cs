/*
 * Bit flags in which each service is a distinct power of two, so services combine with bitwise OR.
 * None is zero.
 */
using System;

namespace Ralsanex.FastReporter.Instrument.Model
{
    [Flags]
    internal enum AutomationService
    {
        None = 0,
        DeviceInfo = 1 << 0,
        Results = 1 << 1,
        Standards = 1 << 2,
        Jobs = 1 << 3,
        Location = 1 << 4,
        FirmwareUpdate = 1 << 5,
        DateTime = 1 << 6,
        Notification = 1 << 7,
        RemoteControl = 1 << 8
    }
}
