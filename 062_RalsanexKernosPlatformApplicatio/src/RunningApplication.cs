/*
 * Wraps a started process together with the manifest and module address it was launched for, plus
 * an optional COM object. The launcher uses it to find, compare, release and raise running
 * applications. Dispose releases the COM object and then the process. BringToForeground enumerates
 * windows through a native callback and activates the first qualifying visible top-level window on
 * the thread of the process's main window.
 */
using Ralsanex.Kernos.Platform.Detection;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher
{
    /// <summary>
    /// Utilization of an application by a (single) device
    /// </summary>
    public class RunningApplication : MarshalByRefObject, IDisposable, ICloneable
    {
        /// <summary>
        /// Manifest and process are required and fixed after construction. The address and the COM
        /// object may be null.
        /// </summary>
        readonly ApplicationManifest applicationManifest;
        readonly object moduleAddress;
        readonly Process process;
        /// <summary>
        /// Not readonly because Dispose sets it to null after releasing it.
        /// </summary>
        object instrumentExe;

        public RunningApplication(ApplicationManifest applicationManifest, object moduleAddress, Process process)
            : this(applicationManifest, moduleAddress, process, null)
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null manifest or process. A null address is accepted
        /// and changes how Equals and ToString behave.
        /// </summary>
        public RunningApplication(ApplicationManifest applicationManifest, object moduleAddress, Process process, object instrumentExe)
        {
            if (applicationManifest == null)
            {
                throw new ArgumentNullException("applicationManifest");
            }
            if (process == null)
            {
                throw new ArgumentNullException("process");
            }
            this.applicationManifest = applicationManifest;
            this.moduleAddress = moduleAddress;
            this.process = process;
            this.instrumentExe = instrumentExe;
        }

        /// <summary>
        /// Makes a shallow copy: the clone shares the same Process and COM object, so disposing
        /// either instance disposes the process they share.
        /// </summary>
        public virtual object Clone()
        {
            RunningApplication retval = (RunningApplication)this.MemberwiseClone();
            return retval;
        }

        /// <summary>
        /// Compares manifest and process, plus the address when the other instance has one. The
        /// constructor guarantees the manifest is never null.
        /// </summary>
        public override bool Equals(object obj)
        {
            RunningApplication ob = obj as RunningApplication;
            if (!object.ReferenceEquals(ob, null))
            {
                if (ob.moduleAddress != null)
                {
                    return ob.applicationManifest.Equals(this.applicationManifest) && ob.moduleAddress.Equals(moduleAddress) && ob.process.Equals(this.process);
                }
                
                return ob.applicationManifest.Equals(this.applicationManifest) && ob.process.Equals(this.process);
                
            }
            return false;
        }

        /// <summary>
        /// Uses only the manifest, which Equals always compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return applicationManifest.GetHashCode();
        }

        public void Dispose()
        {
            // FinalReleaseComObject drops all runtime-wrapper references at once. Nulling the
            // field keeps a second Dispose from releasing it again.
            if (this.instrumentExe != null)
            {
                Marshal.FinalReleaseComObject(instrumentExe);
                instrumentExe = null;
            }

            this.process.Dispose();
        }

        /// <summary>
        /// A RalleLix address shows its slot, so name Meter with slot 3 gives "Meter Slot 3". Any
        /// other address follows a colon padded by doubled spaces, as in "Meter  :  " plus the
        /// address's text, and a null address prints as nothing.
        /// </summary>
        public override string ToString()
        {
            if (moduleAddress != null && moduleAddress is Ralsanex.Kernos.IO.RalleLix.Address)
            {
                return string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", applicationManifest.Name, "Slot", ((Ralsanex.Kernos.IO.RalleLix.Address)(moduleAddress)).Slot);
            }
            else
            {
                return string.Format(CultureInfo.CurrentCulture, "{0} {1} {2}", applicationManifest.Name, " : ", moduleAddress);
            }
        }

        public ApplicationManifest ApplicationManifest
        {
            get
            {
                return this.applicationManifest;
            }
        }

        public object ModuleAddress
        {
            get
            {
                return this.moduleAddress;
            }
        }

        public Process Process
        {
            get
            {
                return this.process;
            }
        }

        /// <summary>
        /// Refresh discards the cached process data so MainWindowHandle is read fresh. Each
        /// enumerated window is then passed to WindowEnumProc until one is activated.
        /// </summary>
        public void BringToForeground()
        {
            process.Refresh();
            SafeNativeMethods.WindowEnumDelegate wed = new SafeNativeMethods.WindowEnumDelegate(WindowEnumProc);
            SafeNativeMethods.EnumChildWindows(IntPtr.Zero, wed, 0);
        }

        /// <summary>
        /// Considers only visible windows with no parent. Among those it accepts a window that has
        /// no owner and is not a tool window, one with an owner that has the app-window style, or
        /// one whose extended style equals a fixed value. hsParent is true when GetWindow finds no
        /// owner.
        /// </summary>
        private bool WindowEnumProc(IntPtr hwnd, int lParam)
        {
            if (SafeNativeMethods.IsWindowVisible(hwnd) == true)
            {
                if (SafeNativeMethods.GetParent(hwnd) == IntPtr.Zero)
                {
                    bool hsParent = SafeNativeMethods.GetWindow(hwnd, SafeNativeMethods.GW_OWNER) == IntPtr.Zero;
                    int exStyle = SafeNativeMethods.GetWindowLong(hwnd, SafeNativeMethods.GWL_EXSTYLE);
                    int style = SafeNativeMethods.GetWindowLong(hwnd, 6);
                    if (((exStyle & SafeNativeMethods.WS_EX_TOOLWINDOW) == 0 && hsParent == true) ||
                        ((exStyle & SafeNativeMethods.WS_EX_APPWINDOW) != 0 && hsParent == false) ||
                        exStyle == 0x10101)
                    {
                        // Matches by thread rather than by handle, so any qualifying window
                        // created on the same thread as the process's main window is chosen.
                        if ((IntPtr)SafeNativeMethods.GetWindowThreadProcessId(hwnd, IntPtr.Zero) == SafeNativeMethods.GetWindowThreadProcessId(this.process.MainWindowHandle, IntPtr.Zero))
                        {
                            // Activation and showing target the window's last active visible popup
                            // when there is one. The minimized or maximized state is read from the
                            // window itself: a minimized window is restored, and a maximized one
                            // stays maximized.
                            SafeNativeMethods.SetForegroundWindow(GetLastWindowsHandle(hwnd));
                            if (SafeNativeMethods.IsIconic(hwnd))
                            {
                                SafeNativeMethods.ShowWindow(GetLastWindowsHandle(hwnd), SafeNativeMethods.SW_RESTORE);
                            }
                            else if (SafeNativeMethods.IsZoomed(hwnd))
                            {
                                SafeNativeMethods.ShowWindow(GetLastWindowsHandle(hwnd), SafeNativeMethods.SW_SHOWMAXIMIZED);
                            }
                            else
                            {
                                SafeNativeMethods.ShowWindow(GetLastWindowsHandle(hwnd), SafeNativeMethods.SW_SHOW);
                            }
                            // Returning false ends the enumeration after the first match, while
                            // returning true moves on to the next window.
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the last active popup when it is non-zero and visible, so an open dialog
        /// receives focus instead of the window beneath it.
        /// </summary>
        private IntPtr GetLastWindowsHandle(IntPtr hwnd)
        {
            IntPtr hwndPopUp = SafeNativeMethods.GetLastActivePopup(hwnd);
            if ((hwndPopUp != IntPtr.Zero) && SafeNativeMethods.IsWindowVisible(hwndPopUp))
            {
                return hwndPopUp;
            }
            return hwnd;
        }

        /// <summary>
        /// Comes from Process, which caches the value until Refresh, the call BringToForeground
        /// makes first.
        /// </summary>
        public IntPtr MainWindowHandle
        {
            get
            {
                return this.process.MainWindowHandle;
            }
        }

    }
}
