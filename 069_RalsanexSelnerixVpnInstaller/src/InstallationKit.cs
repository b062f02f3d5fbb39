using System.Windows.Forms;

namespace Ralsanex.Selnerix.VpnInstaller
{
    /// <summary>
    /// Reads the product name and version from an installation file.
    /// </summary>
    internal delegate void ObtainProductInformationsHandler(string filename, out string productName, out string productVersion);

    /// <summary>
    /// An installation kit of a product: the name and version its file must carry, the installer
    /// arguments, the panel that asks for its file and the routine that installs it.
    /// </summary>
    internal class InstallationKit
    {
        /// <summary>Gets or sets the name shown in the product list and the title.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the product name the installation file must carry.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the product version; its major and minor numbers must match the file's.</summary>
        public string Version { get; set; }

        /// <summary>Gets or sets whether the kit is listed (the one chosen and checked).</summary>
        public bool DisplayedInstallKit { get; set; }

        /// <summary>Gets or sets the instructions shown on the kit's panel.</summary>
        public string InformationMessage { get; set; }

        /// <summary>Gets or sets the installer arguments; {0} receives the installation file.</summary>
        public string Arguments { get; set; }

        /// <summary>Gets or sets the routine that checks and installs the kit.</summary>
        public MethodInvoker Install { get; set; }

        /// <summary>Gets or sets the panel that asks for the kit's files.</summary>
        public Panel Panel { get; set; }

        /// <summary>Gets or sets the routine that reads name and version from an installation file.</summary>
        public ObtainProductInformationsHandler ObtainProductInformations { get; set; }
    }
}
