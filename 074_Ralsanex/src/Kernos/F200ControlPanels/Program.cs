/*
 * Opens one of four F200 control panels chosen by the first command-line argument: "1" Backlight,
 * "2" Startup, "3" AutomaticLogon or "4" RemoteSession. With no argument or any other value, it
 * exits at once. Before showing a panel, it creates a named mutex from that panel class's name, so
 * a second launch of the same panel is detected while different panels can run side by side. When
 * the mutex already exists, it finds the running panel by its resource caption, brings that window
 * to the front and exits instead of opening another copy.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Kernos.F200ControlPanels
{
    static class Program
    {
        /// <summary>
        /// FindWindow with a zero class pointer matches top-level windows by caption alone. The
        /// lookup therefore depends on each panel's window text coming from resources, as Backlight
        /// sets its Text from BacklightWindowText.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        internal static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);
        [DllImport("user32.dll")]
        internal static extern int SetForegroundWindow(IntPtr handle);
        /// <summary>
        /// CharSet.Unicode marshals the mutex name as a wide string. SetLastError lets
        /// Marshal.GetLastWin32Error read this call's error code right after it returns.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateMutex(IntPtr mutexAttribs, int initialOwner, string name);
        [DllImport("kernel32", SetLastError = true)]
        internal static extern int ReleaseMutex(IntPtr handle);

        /// <summary>
        /// The main entry point for the F200 control panel application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            IntPtr mutexBacklight = IntPtr.Zero;
            IntPtr mutexStartup = IntPtr.Zero;
            IntPtr mutexAutomaticLogin = IntPtr.Zero;
            IntPtr mutexRemoteSession = IntPtr.Zero;

            // With no argument there is no panel to open, so the process ends before any mutex or
            // window is created.
            if (args.Length == 0)
            {
                return;
            }
            else if (args[0] == "1")
            {
                // The mutex is named after the class ("Backlight" here), not the caption, so the
                // name does not depend on the localized window text. An initialOwner of 0 creates
                // it without taking ownership.
                mutexStartup = Program.CreateMutex(IntPtr.Zero, 0, typeof(Backlight).Name);
                /// Application is already running
                if (Marshal.GetLastWin32Error() == 183)
                {
                    // The caption must match the text the running instance set on its form. If no
                    // such window is found, this launch exits without focusing anything.
                    IntPtr hWndBacklight = FindWindowByCaption(IntPtr.Zero, Ralsanex.Kernos.F200ControlPanels.Properties.Resources.BacklightWindowText);
                    if (hWndBacklight != IntPtr.Zero)
                    {
                        SetForegroundWindow(hWndBacklight);
                    }

                    ReleaseMutex(mutexStartup);
                    return;
                }
            }
            else if (args[0] == "2")
            {
                mutexStartup = Program.CreateMutex(IntPtr.Zero, 0, typeof(Startup).Name);
                /// Application is already running
                if (Marshal.GetLastWin32Error() == 183)
                {
                    IntPtr hWndStartup = FindWindowByCaption(IntPtr.Zero, Ralsanex.Kernos.F200ControlPanels.Properties.Resources.StartupWindowText);
                    if (hWndStartup != IntPtr.Zero)
                    {
                        SetForegroundWindow(hWndStartup);
                    }

                    ReleaseMutex(mutexStartup);
                    return;
                }
            }
            else if (args[0] == "3")
            {
                mutexStartup = Program.CreateMutex(IntPtr.Zero, 0, typeof(AutomaticLogon).Name);
                /// Application is already running
                if (Marshal.GetLastWin32Error() == 183)
                {
                    IntPtr hWndAutoLogon = FindWindowByCaption(IntPtr.Zero, Ralsanex.Kernos.F200ControlPanels.Properties.Resources.AutoLogonWindowText);
                    if (hWndAutoLogon != IntPtr.Zero)
                    {
                        SetForegroundWindow(hWndAutoLogon);
                    }

                    ReleaseMutex(mutexStartup);
                    return;
                }
            }
            else if (args[0] == "4")
            {
                mutexStartup = Program.CreateMutex(IntPtr.Zero, 0, typeof(RemoteSession).Name);

                /// Application is already running
                if (Marshal.GetLastWin32Error() == 183)
                {
                    IntPtr hWndRemoteSession = FindWindowByCaption(IntPtr.Zero, Ralsanex.Kernos.F200ControlPanels.Properties.Resources.RemoteSessionWindowText);
                    if (hWndRemoteSession != IntPtr.Zero)
                    {
                        SetForegroundWindow(hWndRemoteSession);
                    }

                    ReleaseMutex(mutexStartup);
                    return;
                }
            }
            else
            {
                return;
            }

            // Application.Run blocks until the panel closes. The mutex handle is not closed here,
            // so it stays open until the process ends and the name stays taken for the panel's
            // whole lifetime.
            switch (args[0])
            {
                case "1":
                    Application.Run(new Backlight());
                    ReleaseMutex(mutexStartup);
                    break;
                case "2":
                    Application.Run(new Startup());
                    ReleaseMutex(mutexStartup);
                    break;
                case "3":
                    Application.Run(new AutomaticLogon());
                    ReleaseMutex(mutexStartup);
                    break;
                case "4":
                    Application.Run(new RemoteSession());
                    ReleaseMutex(mutexStartup);
                    break;
                default:
                    break;
            }
        }
    }
}
