using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace Ralsanex.Kernos.MiniShell
{
  /// <summary>
  /// Windows calls of the shell: hot keys and window handling (user32), the shutdown privilege
  /// (advapi32), locale, memory and volume information (kernel32), shell links and folders (shell32,
  /// the shell link COM object) and the Bluetooth radio search (irprops.cpl).
  /// </summary>
  internal static class SafeNativeMethods
  {
    // Ids of the shell's hot keys (RegisterHotKey / WM_HOTKEY's wParam).
    internal const int HotKeyQuickL1 = 0x0101;
    internal const int HotKeyQuickL2 = 0x0102;
    internal const int HotKeyQuickL3 = 0x0103;
    internal const int HotKeyAppSelect = 0x0104;

    internal const int WM_GETTEXT = 0x000D;
    internal const int WM_GETICON = 0x007F;
    internal const int WM_HOTKEY = 0x0312;
    internal const int LVM_SETICONSPACING = 0x1035;
    internal const int ICON_BIG = 1;
    internal const int GWL_EXSTYLE = -20;
    internal const int GCL_HICON = -14;
    internal const int GCL_HICONSM = -34;
    internal const int SMTO_NORMAL = 0x0000;
    internal const int SMTO_ABORTIFHUNG = 0x0002;
    internal const int SW_RESTORE = 9;

    internal const int TOKEN_QUERY = 0x0008;
    internal const int TOKEN_ADJUST_PRIVILEGES = 0x0020;
    internal const int SE_PRIVILEGE_ENABLED = 0x0002;
    internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";

    private const int LOCALE_USER_DEFAULT = 0x0400;
    private const int LOCALE_SSHORTTIME = 0x0079;

    internal delegate bool WindowEnumDelegate(IntPtr hwnd, int lParam);

    internal enum GW
    {
      GW_OWNER = 4
    }

    [Flags]
    internal enum WindowExStyles
    {
      WS_EX_DLGMODALFRAME = 0x00000001,
      WS_EX_TOOLWINDOW = 0x00000080,
      WS_EX_WINDOWEDGE = 0x00000100,
      WS_EX_CONTEXTHELP = 0x00000400,
      WS_EX_CONTROLPARENT = 0x00010000,
      WS_EX_APPWINDOW = 0x00040000
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TokPriv1Luid
    {
      public int Count;
      public long Luid;
      public int Attr;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct BLUETOOTH_FIND_RADIO_PARAMS
    {
      public int dwSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal class MEMORYSTATUSEX
    {
      public uint dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
      public uint dwMemoryLoad;
      public ulong ullTotalPhys;
      public ulong ullAvailPhys;
      public ulong ullTotalPageFile;
      public ulong ullAvailPageFile;
      public ulong ullTotalVirtual;
      public ulong ullAvailVirtual;
      public ulong ullAvailExtendedVirtual;
    }

    [Flags]
    internal enum SFGAO : uint
    {
      LINK = 0x00010000
    }

    [Flags]
    internal enum SHGFI : uint
    {
      ICON = 0x000000100,
      ATTRIBUTES = 0x000000800
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct SHFILEINFO
    {
      public IntPtr hIcon;
      public int iIcon;
      public SFGAO dwAttributes;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
      public string szDisplayName;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;

      public static readonly uint Size = (uint)Marshal.SizeOf(typeof(SHFILEINFO));
    }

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

    /// <summary>IShellLinkW, declared up to the last method the shell calls (GetArguments).</summary>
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

    // user32: hot keys, messages and windows

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    internal static extern uint RegisterWindowMessage(string lpString);

    [DllImport("user32.dll")]
    internal static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    internal static extern int SendMessageTimeout(IntPtr hWnd, int msg, IntPtr wParam, StringBuilder lParam, int fuFlags, IntPtr uTimeout, out int lpdwResult);

    [DllImport("user32.dll")]
    internal static extern int SendMessageTimeout(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, int fuFlags, IntPtr uTimeout, out IntPtr lpdwResult);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool EnumChildWindows(IntPtr hwndParent, WindowEnumDelegate lpEnumFunc, int lParam);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetWindow(IntPtr hWnd, GW uCmd);

    [DllImport("user32.dll")]
    internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetClassLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool IsWindowVisible(IntPtr hWnd);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool IsIconic(IntPtr hWnd);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll")]
    internal static extern IntPtr GetDesktopWindow();

    [DllImport("user32.dll")]
    internal static extern IntPtr GetShellWindow();

    /// <summary>Returns the id of the thread that created the window (a DWORD).</summary>
    [DllImport("user32.dll")]
    internal static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

    [DllImport("user32.dll", SetLastError = true)]
    internal static extern int DestroyIcon(IntPtr hIcon);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool ExitWindowsEx(int uFlags, int dwReason);

    /// <summary>
    /// Brings a window of the task switcher forward: restored when minimized, then made the
    /// foreground window.
    /// </summary>
    internal static void ShowWindow(IntPtr hWnd)
    {
      if (IsIconic(hWnd))
      {
        ShowWindow(hWnd, SW_RESTORE);
      }
      SetForegroundWindow(hWnd);
    }

    // advapi32: the shutdown privilege

    [DllImport("advapi32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool OpenProcessToken(IntPtr processHandle, int desiredAccess, ref IntPtr tokenHandle);

    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);

    [DllImport("advapi32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAllPrivileges, ref TokPriv1Luid newState, int bufferLength, IntPtr previousState, IntPtr returnLength);

    // kernel32

    [DllImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool CloseHandle(IntPtr hObject);

    [DllImport("kernel32.dll")]
    internal static extern IntPtr GetCurrentProcess();

    [DllImport("kernel32.dll")]
    internal static extern uint GetCurrentThreadId();

    [DllImport("kernel32.dll")]
    internal static extern int GetUserDefaultLCID();

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetLocaleInfo(int locale, int lcType, StringBuilder lpLCData, int cchData);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool GetVolumeInformation(string lpRootPathName, StringBuilder lpVolumeNameBuffer, UInt32 nVolumeNameSize, ref UInt32 lpVolumeSerialNumber, ref UInt32 lpMaximumComponentLength, ref UInt32 lpFileSystemFlags, StringBuilder lpFileSystemNameBuffer, UInt32 nFileSystemNameSize);

    [DllImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool GlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX lpBuffer);

    /// <summary>
    /// Gives the culture the user's short time format (LOCALE_SSHORTTIME), which the culture's
    /// own data does not carry; the pattern stays when the system has none.
    /// </summary>
    internal static void UpdateShortTimePattern(CultureInfo cultureInfo)
    {
      StringBuilder pattern = new StringBuilder(80);
      if (GetLocaleInfo(LOCALE_USER_DEFAULT, LOCALE_SSHORTTIME, pattern, pattern.Capacity) > 0)
      {
        cultureInfo.DateTimeFormat.ShortTimePattern = pattern.ToString();
      }
    }

    // shell32

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    internal static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder pszPath);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    internal static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);

    // Bluetooth (irprops.cpl)

    [DllImport("irprops.cpl", SetLastError = true)]
    internal static extern IntPtr BluetoothFindFirstRadio(ref BLUETOOTH_FIND_RADIO_PARAMS pbtfrp, ref IntPtr phRadio);

    [DllImport("irprops.cpl", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool BluetoothFindRadioClose(IntPtr hFind);
  }
}
