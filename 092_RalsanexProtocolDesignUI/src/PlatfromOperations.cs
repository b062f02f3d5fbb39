/*
 * Lets the current process shut down or log off Windows. It opens its own token, enables the
 * shutdown privilege on that token, calls ExitWindowsEx with the caller's flags, and then closes
 * the token handle if one was opened.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Design.UI
{
    public class PlatfromOperations
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);
        public static void ExitWin(Int32 flg)
        {
            SafeNativeMethods.TokPriv1Luid tokPriv1Luid;
            IntPtr hproc = SafeNativeMethods.GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            SafeNativeMethods.OpenProcessToken(hproc, SafeNativeMethods.TOKEN_ADJUST_PRIVILEGES | SafeNativeMethods.TOKEN_QUERY, ref htok);
            tokPriv1Luid.Count = 1;
            tokPriv1Luid.Luid = 0;
            tokPriv1Luid.Attr = SafeNativeMethods.SE_PRIVILEGE_ENABLED;
            // The LUID for the shutdown privilege is looked up on the local system and written
            // straight into the struct that AdjustTokenPrivileges reads next.
            SafeNativeMethods.LookupPrivilegeValue(null, SafeNativeMethods.SE_SHUTDOWN_NAME, ref tokPriv1Luid.Luid);
            SafeNativeMethods.AdjustTokenPrivileges(htok, false, ref tokPriv1Luid, 0, IntPtr.Zero, IntPtr.Zero);
            SafeNativeMethods.ExitWindowsEx(flg, 0);
            if (htok != IntPtr.Zero) CloseHandle(htok);
        }
    }
}
