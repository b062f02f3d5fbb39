/*
 * Opens one named mutex in the Global namespace, which lets separate processes share it.
 * AcquireMutex and ReleaseMutex must be called as a pair around the guarded work.
 */
using System;
using Ralsanex.Platform.Native;

namespace Ralsanex.Kernos.Platform
{
    internal static class Locking
    {
        internal static IntPtr mutex = SafeNativeMethods.CreateFullLocalAccessMutex(0, "Global\\AngolaMockedEEpromMutex");

        internal static void AcquireMutex()
        {
            // Passes -1 as the timeout.
            SafeNativeMethods.WaitForSingleObjectException(mutex, -1);
        }

        internal static void ReleaseMutex()
        {
            SafeNativeMethods.ReleaseMutexException(mutex);
        }
    }
}
