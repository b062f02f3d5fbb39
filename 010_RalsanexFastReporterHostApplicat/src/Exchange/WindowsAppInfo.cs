/*
 * Reports app and OS details. Version and build are read once from the assembly version in the
 * constructor, while the OS values are read each time they are requested.
 */
using System;
using System.Windows.Forms;


namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    public class WindowsAppInfo : AppInfo
    {
        public WindowsAppInfo()
        {
            Version version = this.GetType().Assembly.GetName().Version;
            this.AppVersion = String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
            this.AppBuild = version.Revision.ToString();
        }

        internal override String AppVersion { get; }

        internal override String AppBuild { get; }

        internal override String OsName { get { return Environment.OSVersion.Platform.ToString(); } }

        internal override String OsVersion { get { return Environment.OSVersion.VersionString; } }

        internal override String DeviceModel { get { return "MachineName"; } }
    }
}
