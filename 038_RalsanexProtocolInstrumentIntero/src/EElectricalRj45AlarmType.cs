/*
 * Electrical RJ45 alarm kinds; frequency, numbered 0, is the only one.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("3CC6D6EE-7771-47B7-9590-5BFB8C3B0A5A")]
    public enum EElectricalRj45AlarmType
    {
        ElectricalRj45AlarmTypeFrequency = 0
    }
}
