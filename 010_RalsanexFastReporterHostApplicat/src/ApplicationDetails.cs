using System;
using System.Reflection;
using Ralsanex.FastReporter.Contracts.Interfaces;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// The version of this program, as the About box and the telemetry show it, and whether it runs as a
    /// 32 or 64 bit process.
    /// </summary>
    public sealed class ApplicationDetails : IApplicationDetails
    {
        public String ApplicationVersion => typeof(ApplicationDetails).Assembly.GetName().Version.ToString();

        /// <summary>Major.minor.build, followed by the process type.</summary>
        public String DisplayApplicationVersion
        {
            get
            {
                Version version = typeof(ApplicationDetails).Assembly.GetName().Version;
                return string.Format("{0}.{1}.{2} {3}", version.Major, version.Minor, version.Build, OsType);
            }
        }

        public String OsType => Environment.Is64BitProcess ? "(64 bit)" : "(32 bit)";
    }
}
