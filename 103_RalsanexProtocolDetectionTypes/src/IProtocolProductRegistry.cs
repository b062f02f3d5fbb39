using System.Collections.Generic;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolProductRegistry
    {
        string SoftwareProductOfficialName
        {
            get;
        }

        string SoftwareProductShortName
        {
            get;
        }

        string PackageVersion
        {
            get;
        }

        string BuildVersion
        {
            get;
        }

        IList<string> NonStandardVersions
        {
            get;
        }

        IList<string> HotFixVersions
        {
            get;
        }

        string CopyrightFrom
        {
            get;
        }

        string CopyrightTo
        {
            get;
        }

        /// <summary>
        /// Keys are integers, and each maps to one application's title and install path.
        /// </summary>
        IDictionary<int, IProtocolApplicationRegistry> ApplicationRegistries
        {
            get;
        }
    }
}
