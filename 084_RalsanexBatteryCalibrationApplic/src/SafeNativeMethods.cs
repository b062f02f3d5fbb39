using System;
using System.Runtime.InteropServices;

namespace Ralsanex.BatteryCalibration.Application
{
  /// <summary>
  /// Windows calls of the calibration form.
  /// </summary>
  internal static class SafeNativeMethods
  {
    /// <summary>
    /// Flags of SetThreadExecutionState.
    /// </summary>
    [Flags]
    internal enum EXECUTION_STATE : uint
    {
      ES_SYSTEM_REQUIRED = 0x00000001,
      ES_DISPLAY_REQUIRED = 0x00000002,
      ES_CONTINUOUS = 0x80000000
    }

    [DllImport("kernel32.dll")]
    internal static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);
  }
}
