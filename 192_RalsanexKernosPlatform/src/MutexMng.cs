/*
 * Opens a second named Global mutex that guards EEPROM state. Callers bracket each access with
 * AcquireEepromStateMutex, then ReleaseEepromStateMutex.
 */
using System;
using Ralsanex.Platform.Native;

namespace Ralsanex.Kernos.Platform
{
    internal static class MutexMng
    {
        /// <summary>
        /// Created once in the static initializer and shared by every caller in the process.
        /// </summary>
        private static IntPtr eepromMutex = SafeNativeMethods.CreateFullLocalAccessMutex(0, "Global\\F1PlatformEepromMutex");

        public static void AcquireEepromStateMutex()
        {
            SafeNativeMethods.WaitForSingleObjectException(eepromMutex, -1);
        }

        public static void ReleaseEepromStateMutex()
        {
            SafeNativeMethods.ReleaseMutexException(eepromMutex);
        }
    }
}
