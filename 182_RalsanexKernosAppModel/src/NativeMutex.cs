/*
 * Wraps a named native mutex so a caller can find out whether it is the first holder of a given
 * name, and can later release and close the handle through Release or Dispose.
 */
using System;
using System.Runtime.InteropServices;
namespace Ralsanex.Kernos.AppModel
{
    public class NativeMutex : IDisposable
    {
        private const int ERROR_ALREADY_EXISTS = 183;
        private IntPtr hInstanceMutex = IntPtr.Zero;
        private string uniqueName;
        public NativeMutex(string uniqueName)
        {
            this.uniqueName = uniqueName;
        }
        public bool GetOwnership()
        {
            bool ownsMutex = false;
            // The mutex gets automatically release when the app is terminated
            this.hInstanceMutex = NativeMethods.CreateMutex(IntPtr.Zero, true, this.uniqueName);
            if (hInstanceMutex == IntPtr.Zero)
                throw new ApplicationException("Error creating mutex: 0x" + Marshal.GetLastWin32Error().ToString("X"));
            // A non-zero handle with the last error set to ERROR_ALREADY_EXISTS means the name was
            // already in use, so ownership is reported as false.
            if (Marshal.GetLastWin32Error() != ERROR_ALREADY_EXISTS)
            {
                ownsMutex = true;
            }
            return ownsMutex;
        }
        public void Release()
        {
            if (hInstanceMutex != IntPtr.Zero)
            {
                NativeMethods.ReleaseMutex(hInstanceMutex);
                NativeMethods.CloseHandle(hInstanceMutex);
                // Clearing the handle turns a second Release or Dispose into a no-op.
                hInstanceMutex = IntPtr.Zero;
            }
        }
        public void Dispose()
        {
            this.Release();
            GC.SuppressFinalize(this);
        }
    }
}
