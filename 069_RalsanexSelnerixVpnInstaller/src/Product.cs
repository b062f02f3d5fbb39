using System.Collections.Generic;

namespace Ralsanex.Selnerix.VpnInstaller
{
    /// <summary>
    /// A VPN product offered by the installer: its installation kits and the files committed
    /// through the write filter once it is installed.
    /// </summary>
    internal class Product
    {
        /// <summary>
        /// Gets or sets the installation kits of the product; the displayed one is listed and checked.
        /// </summary>
        public List<InstallationKit> InstallationKits { get; set; }

        /// <summary>
        /// Gets or sets the files to persist through the file-based write filter after installing.
        /// </summary>
        public List<string> CommittedFiles { get; set; }
    }
}
