using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms;

/// <summary>
/// Bits combine, e.g. High | Charging = 9. Unknown sets every bit, so test it by equality before
/// single flags.
/// </summary>
[Flags]
internal enum BatteryChargeStatus : byte
{
    High = 1, // High = (1<<0) = 0x01
    Low = 2, // Low = (1<<1) = 0x02
    Critical = 4, // Critical = (1<<2) = 0x04
    Charging = 8, // Charging = (1<<3) = 0x08
    NoSystemBattery = 128, // NoSystemBattery = (1<<7) = 0x80
    Unknown = 255 // Unknown = 0xff
}
