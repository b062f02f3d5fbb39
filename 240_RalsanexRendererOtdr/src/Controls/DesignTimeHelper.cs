/*
 * Reports whether code runs in a designer. It returns true when the license manager is in
 * design-time mode, or else when the current process name, lowercased, contains "devenv".
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Ralsanex.Renderer.Otdr.Controls
{
    internal static class DesignTimeHelper
    {
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public static Boolean IsInDesignMode()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return true;
            }
            // The Process object is disposed as soon as its name has been read.
            using (Process process = Process.GetCurrentProcess())
            {
                return process.ProcessName.ToLowerInvariant().Contains("devenv");
            }
        }
    }
}
