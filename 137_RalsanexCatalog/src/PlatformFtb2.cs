using System;
using System.IO;
using Microsoft.Win32;
using MplatformClient = Ralsanex.Platform;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// FTB2 platform implementation.
    /// </summary>
    internal class PlatformFtb2 : PlatformBase
    {
        /// <summary>
        /// Is pro edition flag.
        /// </summary>
        private readonly bool isProEdition;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformFtb2"/> class.
        /// </summary>
        internal PlatformFtb2(string vendorName, PlatformModel platformModel, string platformDisplayName)
            : base(vendorName, platformModel, platformDisplayName)
        {
            // Pro edition is derived from the display name: a name such as "ftb-2 pro" ends with "
            // PRO" after upper-casing and counts as Pro, while "FTB-2PRO" does not because the
            // space is required.
            this.isProEdition = platformDisplayName.ToUpperInvariant().EndsWith(" PRO");
        }

        /// <summary>
        /// Gets a value indicating whether this platform a FTB2 family one.
        /// </summary>
        /// <value><c>true</c> if FTB2 family; otherwise, <c>false</c>.</value>
        public override bool IsFtb2Family
        {
            get
            {
                // Every instance of this class reports FTB2 family, whatever model was passed in.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this platform is a Pro Edition model (FTB2 family).
        /// </summary>
        /// <value><c>true</c> if this platform is a pro edition model; otherwise, <c>false</c>.</value>
        public override bool IsProEdition
        {
            get
            {
                return this.isProEdition;
            }
        }

        /// <summary>
        /// Gets the options activation tool path.
        /// </summary>
        /// <value>The path or <see cref="System.String.Empty"/> if not found.</value>
        public override string OptionsActivationToolPath
        {
            get
            {
                // The FTB2 platform looks under the TBOX shell entry, unlike FTB1 which uses
                // TBOXCORE.
                return System.IO.Path.Combine(FindToolboxShellInstallPath(this.vendorName, "TBOX"), "Ralsanex.Kernos.ControlPanels.OptionsActivation.exe");
            }
        }
    }
}
