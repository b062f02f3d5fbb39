using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher
{
    /// <summary>
    /// Windows calls used by this assembly: the window search of <see cref="RunningApplication.BringToForeground"/>
    /// (user32), the shortcut resolution of <see cref="Launcher"/> (shell link COM object, msi.dll) and the
    /// IQS instrument executive that <see cref="Launcher"/> binds to through a COM moniker.
    /// </summary>
    internal static class SafeNativeMethods
    {
        internal const int GW_OWNER = 4;
        internal const int GWL_EXSTYLE = -20;
        internal const int WS_EX_TOOLWINDOW = 0x00000080;
        internal const int WS_EX_APPWINDOW = 0x00040000;
        internal const int SW_SHOWMAXIMIZED = 3;
        internal const int SW_SHOW = 5;
        internal const int SW_RESTORE = 9;

        internal delegate bool WindowEnumDelegate(IntPtr hwnd, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool EnumChildWindows(IntPtr hwndParent, WindowEnumDelegate lpEnumFunc, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

        [DllImport("user32.dll")]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>Returns the id of the thread that created the window (a DWORD).</summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsZoomed(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetLastActivePopup(IntPtr hWnd);

        /// <summary>Windows Installer component states (INSTALLSTATE_*).</summary>
        internal enum InstallState
        {
            Local = 3
        }

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        internal static extern int MsiGetShortcutTarget(string szShortcutTarget, StringBuilder szProductCode, StringBuilder szFeatureId, StringBuilder szComponentCode);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        internal static extern InstallState MsiGetComponentPath(string szProduct, string szComponent, StringBuilder lpPathBuf, ref int pcchBuf);

        [Flags]
        internal enum SLGP_FLAGS
        {
            SLGP_UNCPRIORITY = 0x2
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct WIN32_FIND_DATAW
        {
            public int dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            public int nFileSizeHigh;
            public int nFileSizeLow;
            public int dwReserved0;
            public int dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternateFileName;
        }

        /// <summary>The shell link object (CLSID_ShellLink).</summary>
        [ComImport, Guid("00021401-0000-0000-C000-000000000046")]
        internal class ShellLink
        {
        }

        /// <summary>IShellLinkW, declared up to the last method this assembly calls (GetArguments).</summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F9-0000-0000-C000-000000000046")]
        internal interface IShellLinkW
        {
            void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cch, out WIN32_FIND_DATAW pfd, SLGP_FLAGS fFlags);
            void GetIDList(out IntPtr ppidl);
            void SetIDList(IntPtr pidl);
            void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cch);
            void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
            void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cch);
            void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
            void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cch);
        }

        /// <summary>IPersistFile, declared up to Load (with IPersist's GetClassID first).</summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0000010B-0000-0000-C000-000000000046")]
        internal interface IPersistFile
        {
            void GetClassID(out Guid pClassID);
            [PreserveSig]
            int IsDirty();
            void Load([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, int dwMode);
        }

        /// <summary>
        /// The IQS instrument executive (the "Dorlerex.InstrumentExec.InstrumentExec" object reached through the
        /// "Dorlerex.Instrument:addr(...)" moniker): selects the unit, reports its process and shows its program.
        /// That executive's type library is not in the tree: this dispatch interface holds the members the launcher
        /// calls, and its IID is this assembly's own.
        /// </summary>
        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("5f6f3d3c-1e51-4f0b-9d0e-6b3a8f0d2c41")]
        internal interface IIqsAppExec
        {
            int UnitLogicalNumber { get; set; }
            int ProcessId { get; }
            void ShowIpm(string closeEventName);
        }
    }
}
