/*
 * Reports whether the code is running in a designer, so that controls can skip starting background
 * work there.
 */
namespace Ralsanex.Renderer.Olm.Controls
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Security.Permissions;

    internal static class DesignTimeHelper
    {
        #region Methods

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public static bool IsInDesignMode()
        {
            var isInDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

            if (isInDesignMode)
            {
                return true;
            }

            // If LicenseManager does not report design time, this checks the current process name
            // instead and disposes the Process object after reading it.
            using (var process = Process.GetCurrentProcess())
            {
                isInDesignMode = process.ProcessName.ToLowerInvariant().Contains("devenv");
            }

            return isInDesignMode;
        }

        #endregion
    }
}
