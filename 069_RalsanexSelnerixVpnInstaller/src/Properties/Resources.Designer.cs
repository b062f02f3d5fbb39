namespace Ralsanex.Selnerix.VpnInstaller.Properties {
    /// <summary>
    /// The installer's strings and images (Properties/Resources.resx).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Selnerix.VpnInstaller.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string BadFilenameExtensionError {
            get { return ResourceManager.GetString("BadFilenameExtensionError", Culture); }
        }

        internal static string BadInstallationKitNameError {
            get { return ResourceManager.GetString("BadInstallationKitNameError", Culture); }
        }

        internal static string BadInstallationKitVersionError {
            get { return ResourceManager.GetString("BadInstallationKitVersionError", Culture); }
        }

        internal static string ContinueButtonText {
            get { return ResourceManager.GetString("ContinueButtonText", Culture); }
        }

        internal static string DecompressFileTimeOutException {
            get { return ResourceManager.GetString("DecompressFileTimeOutException", Culture); }
        }

        internal static string InstallFileNotPresentOnLocalDisk {
            get { return ResourceManager.GetString("InstallFileNotPresentOnLocalDisk", Culture); }
        }

        internal static string InvalidFileExtensionError {
            get { return ResourceManager.GetString("InvalidFileExtensionError", Culture); }
        }

        internal static string JuniperInformationMessage {
            get { return ResourceManager.GetString("JuniperInformationMessage", Culture); }
        }

        internal static string LaunchButtonText {
            get { return ResourceManager.GetString("LaunchButtonText", Culture); }
        }

        internal static string MessageBoxErrorTitle {
            get { return ResourceManager.GetString("MessageBoxErrorTitle", Culture); }
        }

        internal static string NotFoundMsiFileError {
            get { return ResourceManager.GetString("NotFoundMsiFileError", Culture); }
        }

        internal static string OpenFileDialogFilter {
            get { return ResourceManager.GetString("OpenFileDialogFilter", Culture); }
        }

        internal static string OpenFileDialogTitle {
            get { return ResourceManager.GetString("OpenFileDialogTitle", Culture); }
        }

        internal static string StandardInformationMessage {
            get { return ResourceManager.GetString("StandardInformationMessage", Culture); }
        }

        internal static string WriteFilerTimeOutException {
            get { return ResourceManager.GetString("WriteFilerTimeOutException", Culture); }
        }

        internal static global::System.Drawing.Bitmap BackgroundImage {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BackgroundImage", Culture); }
        }
    }
}
