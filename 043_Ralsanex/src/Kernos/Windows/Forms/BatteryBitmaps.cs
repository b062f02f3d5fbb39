/*
 * Names eleven battery picture states, numbered 0 to 10, covering charge levels, charging, error,
 * low, missing and plugged variants.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms;

internal enum BatteryBitmaps
{
    Battery0 = 0,
    Battery35 = 1,
    Battery70 = 2,
    Battery100 = 3,
    BatteryCharging = 4,
    BatteryError = 5,
    BatteryErrorCharging = 6,
    BatteryLow = 7,
    BatteryNone = 8,
    BatteryPlugged = 9,
    BatteryLowPlain = 10
}
