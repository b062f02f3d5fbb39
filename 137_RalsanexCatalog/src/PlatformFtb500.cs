/*
 * Describes the FTB-500 platform: the constructor passes a fixed model and display name to the
 * base class and turns on the LED and probe auto-detect flags. The options activation tool path is
 * built from a registry lookup that reads the first product subkey under the vendor's Shell key in
 * HKLM\SOFTWARE. If any key along that chain is missing, the lookup returns an empty base path.
 */
using System;
using System.IO;
using Microsoft.Win32;
using MplatformClient = Ralsanex.Platform;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// FTB500 platform.
    /// </summary>
    [CodeCoverageExclude]
    internal class PlatformFtb500 : PlatformBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformFtb500"/> class.
        /// </summary>
        internal PlatformFtb500(string vendorName)
            : base(vendorName, PlatformModel.Ftb500, "FTB-500")
        {
            // Both flags start out false in the base constructor and are set here afterwards, so
            // they are true even when the base falls back to a PC manifest.
            this.HasLeds = true;
            this.HasProbeAutoDetect = true;
        }

        /// <summary>
        /// Gets the options activation tool path.
        /// </summary>
        /// <value>The path or <see cref="System.String.Empty"/> if not found.</value>
        public override string OptionsActivationToolPath
        {
            get
            {
                // With an empty install path, Path.Combine returns only the relative
                // "Platform\..." part.
                return System.IO.Path.Combine(FindF500ShellInstallPath(this.vendorName), @"Platform\Ralsanex.Kernos.ControlPanels.OptionsActivation.exe");
            }
        }

        /// <summary>
        /// Finds the F500 shell install path.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <returns>The Path.</returns>
        private static string FindF500ShellInstallPath(string vendorName)
        {
            // Unlike the base FindToolboxShellInstallPath, this lookup has no Wow6432Node branch
            // and no "Installed Products" level.
            using (RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("SOFTWARE"))
            {
                if (softwareKey != null)
                {
                    using (RegistryKey vendorKey = softwareKey.OpenSubKey(vendorName))
                    {
                        if (vendorKey != null)
                        {
                            using (RegistryKey shellKey = vendorKey.OpenSubKey("Shell"))
                            {
                                if (shellKey != null)
                                {
                                    // The method returns on the first subkey that opens, so only
                                    // the first enumerated product is used; a missing
                                    // CommonFilesPath value gives an empty string.
                                    foreach (var productKeyName in shellKey.GetSubKeyNames())
                                    {
                                        using (RegistryKey productKey = shellKey.OpenSubKey(productKeyName))
                                        {
                                            if (productKey != null)
                                            {
                                                return productKey.GetValue("CommonFilesPath", string.Empty).ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when the SOFTWARE, vendor or Shell key is absent, or when Shell has no
            // subkey that opens.
            return string.Empty;
        }
    }
}
