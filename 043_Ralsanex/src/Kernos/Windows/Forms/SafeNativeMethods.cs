/*
 * Declares the kernel32 GetSystemPowerStatus import and the struct it fills, typing the AC line
 * and battery flag bytes with this namespace's ACPowerStatus and BatteryChargeStatus enums.
 */
namespace Ralsanex.Kernos.Windows.Forms;

using System.Security;
using System.Runtime.InteropServices;

internal static class SafeNativeMethods
{
    [DllImport("kernel32.dll", EntryPoint = "GetSystemPowerStatus")]
    internal static extern bool GetSystemPowerStatus(out SYSTEM_POWER_STATUS lpSystemPowerStatus);

    internal struct SYSTEM_POWER_STATUS
    {
        public ACPowerStatus ACLineStatus;
        public BatteryChargeStatus BatteryFlag;
        public byte BatteryLifePercent;
        public byte Reserved1;
        public int BatteryLifeTime;
        public int BatteryFullLifeTime;
    }
}
