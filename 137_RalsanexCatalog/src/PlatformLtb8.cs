using System.IO;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// The LTB-8 platform (PlatformService picks it for a model name starting with "LTB-8"); like the
    /// FTB-1v2 family it finds the options activation tool under the TBOXCORE shell entry.
    /// </summary>
    internal class PlatformLtb8 : PlatformBase
    {
        internal PlatformLtb8(string vendorName, PlatformModel platformModel, string platformDisplayName)
            : base(vendorName, platformModel, platformDisplayName) { }

        public override string OptionsActivationToolPath
        {
            get
            {
                string installPath = PlatformBase.FindToolboxShellInstallPath(vendorName, "TBOXCORE");
                return Path.Combine(installPath, "Ralsanex.Selnerix.ControlPanels.OptionsActivation.exe");
            }
        }
    }
}
