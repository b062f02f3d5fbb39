namespace Ralsanex.ElvoNix.Pca.Interface {

    using System;
    using System.Diagnostics;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Helper class for retrieving current opened processes and handling the focus
    /// of the selected process.
    /// </summary>
    internal static class ProcessHelper {

        #region Private Delegates

        private delegate int WNDENUMPROC(IntPtr hwnd, uint lParam);

        #endregion

        #region Private Native Declarations

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int EnumWindows(WNDENUMPROC x, uint y);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool GetWindowText(IntPtr hwnd, StringBuilder lpString, int nMaxCount);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region Private Constants

        private const int SW_RESTORE = 9;
        private const int SW_SHOWNORMALNOACTIVATE = 4;

        #endregion

        #region Public Methods

        /// <summary>
        /// Check if the given process is running or not.
        /// </summary>
        /// <param name="name1">Name 1.</param>
        /// <returns><c>true</c> if the process is running; otherwise, <c>false</c>.</returns>
        public static bool IsProcessRunning(string name1) {
            return IsProcessRunning(name1, string.Empty);
        }

        /// <summary>
        /// Determines whether [is process running] [the specified name 1].
        /// </summary>
        /// <param name="name1">The name 1.</param>
        /// <param name="name2">The name 2.</param>
        /// <returns></returns>
        public static bool IsProcessRunning(string name1, string name2) {

            try {

                m_processName1 = name1;
                m_processName2 = name2;
                m_processFound = 0;

                // pseudo-blocking : wait until the previous enum window thread is done
                m_event.WaitOne(500, false);
                m_event.Reset();

                // check if the process is opened
                int found = IsProcessOpen(name1, name2);
                m_processFound = found;

                // return true if the process was found
                return found != 0;
            }
            catch {
                return false;
            }
            finally {
                m_event.Set();
            }
        }

        /// <summary>
        /// Sets the foreground if already open.
        /// </summary>
        public static void SetForeGround() {
            try {
                EnumWindows(new WNDENUMPROC(EnumProcessCallback), 0);
            }
            catch {
                //Nothing to be done here, the view will be not brought to the top.
            }
        }

        #endregion

        #region Private Methods

        private static int EnumCallback(IntPtr hwnd, uint lParam) {
            StringBuilder title = new StringBuilder(1024);
            GetWindowText(hwnd, title, 1024);

            // only write the title if the window has a valid one
            String windowtitle = title.ToString();
            if (string.Compare(windowtitle, m_processName2, StringComparison.OrdinalIgnoreCase) == 0 ||
                string.Compare(windowtitle, m_processName1, StringComparison.OrdinalIgnoreCase) == 0) {

                // atomically increment process found varaible
                Interlocked.Increment(ref m_processFound);

                // the process was found, stopping this method here.
                return 0;
            }

            // the process was not found continue looping the process until there no further windows to be observed
            return 1;
        }

        private static int EnumProcessCallback(IntPtr hwnd, uint lParam) {
            StringBuilder title = new StringBuilder(1024);
            GetWindowText(hwnd, title, 1024);

            // only write the title if the window has a valid one
            string windowtitle = title.ToString();
            if (string.Compare(windowtitle, "ElvoNix Client", StringComparison.OrdinalIgnoreCase) == 0) {
                try {
                    if (hwnd != IntPtr.Zero) {
                        ShowWindow(hwnd, SW_SHOWNORMALNOACTIVATE);
                        ShowWindow(hwnd, SW_RESTORE);
                        SetForegroundWindow(hwnd);
                    }
                }
                catch (Exception) {
                    return 1;
                }
                // window was found, stopping this method here.
                return 0;
            }
            return 1;
        }

        private static int IsProcessOpen(string name1, string name2) {
            // Retrieve the list of processes.
            Process[] processArray = Process.GetProcesses();

            // Check whether we are running as defined processname
            foreach (Process p in processArray) {
                if (p.ProcessName.CompareTo(name1) == 0 || p.ProcessName.CompareTo(name2) == 0) {
                    return 1;
                }
            }
            return 0;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Number of matches found for the searched process.
        /// </summary>
        private static int m_processFound;

        /// <summary>
        /// The first searched process name.
        /// </summary>
        private static string m_processName1;

        /// <summary>
        /// The second searched process name.
        /// </summary>
        private static string m_processName2;

        /// <summary>
        /// A manual reset event used to avoid a window hanging as the blocking call will take a second to return inside the
        /// EnumWindows method.
        /// </summary>
        private static ManualResetEvent m_event = new ManualResetEvent(true);

        #endregion

    }
}
