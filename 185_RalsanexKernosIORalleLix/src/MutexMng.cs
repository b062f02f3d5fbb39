/*
 * Creates three named mutexes once, when the class is first used, and wraps waiting on and
 * releasing them. The power state is guarded by a pair of mutexes, the EEPROM by one. Each release
 * method should follow its matching acquire method.
 */
namespace Ralsanex.Kernos.IO.RalleLix {
using System;

  #region Type: MutexMng

  internal static class MutexMng {
    static IntPtr eepromMutex        = SafeNativeMethods.CreateFullLocalAccessMutex(0, "DorlerexIdEepromMutex");
    static IntPtr localMutex         = SafeNativeMethods.CreateFullLocalAccessMutex(0, "RalsanexModulePowerStateMutex");
    /// <summary>
    /// The Global\ prefix puts this name in the system-wide namespace so all sessions share it,
    /// while the other two names stay local to the session.
    /// </summary>
    static IntPtr globalMutex        = SafeNativeMethods.CreateFullLocalAccessMutex(0, @"Global\RalleLixMutex");
    
    public static void AcquirePowerStateMutex() {
      // Both power state handles go to one wait call, local first, then global.
      SafeNativeMethods.WaitForMultipleObjectsException(new IntPtr[] {localMutex, globalMutex}, uint.MaxValue);
    }
    
    public static void ReleasePowerStateMutex() {
      // Releases in the reverse of the order the handles were passed to the wait.
      SafeNativeMethods.ReleaseMutexException(globalMutex);
      SafeNativeMethods.ReleaseMutexException(localMutex);
    }

    public static void AcquireEepromMutex() {
      SafeNativeMethods.WaitForSingleObjectException(eepromMutex, uint.MaxValue);
    }

    public static void ReleaseEepromMutex() {
      SafeNativeMethods.ReleaseMutexException(eepromMutex);
    }
  }

  #endregion Type: MutexMng 
}
