namespace USBDataMover.Win32API
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Windows calls of the program: activating the window of the instance already running, and
    /// shortening a path to fit a number of characters.
    /// </summary>
    internal static class SafeNativeMethods
    {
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

        /// <summary>
        /// Writes into pszOut the path, shortened with "..." to fit cchMax characters including
        /// the terminating null.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool PathCompactPathEx([Out] StringBuilder pszOut, string pszSrc, int cchMax, int dwFlags);
    }
}
