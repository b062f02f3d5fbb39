using System;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    /// <summary>
    /// What the cloud data exchange is told about the application and the machine it runs on.
    /// </summary>
    public abstract class AppInfo
    {
        internal abstract String AppVersion { get; }

        internal abstract String AppBuild { get; }

        internal abstract String OsName { get; }

        internal abstract String OsVersion { get; }

        internal abstract String DeviceModel { get; }
    }
}
