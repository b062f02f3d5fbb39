using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolProductManifest : IProductManifest
    {
        string SoftwareProductShortName
        {
            get;
        }

        Version BaselinePackageVersion
        {
            get;
        }

        /// <summary>
        /// BaselinePackageVersion as text; the two must describe the same version.
        /// </summary>
        string BaselinePackageVersionString
        {
            get;
        }

        /// <summary>
        /// Every package version installed, whereas BaselinePackageVersion is the one baseline
        /// package.
        /// </summary>
        IList<ApplicationVersion> InstalledPackageVersions
        {
            get;
        }
		
        Version BuildVersion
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

        IProtocolProductManufacturerInformation ManufacturerInformation
        {
            get;
        }

        string SoftwareOptionsApplicationInstallPath
        {
            get;
        }
    }
}
