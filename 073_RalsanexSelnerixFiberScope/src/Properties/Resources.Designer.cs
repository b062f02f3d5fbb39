namespace Ralsanex.Selnerix.FiberScope.Properties {
    /// <summary>
    /// The fiber scope's strings and images (Properties/Resources.resx).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Selnerix.FiberScope.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AboutVersion {
            get { return ResourceManager.GetString("AboutVersion", Culture); }
        }

        internal static string MainMenuBack {
            get { return ResourceManager.GetString("MainMenuBack", Culture); }
        }

        internal static string MainMenuBackMainMenu {
            get { return ResourceManager.GetString("MainMenuBackMainMenu", Culture); }
        }

        internal static string MainMenuCapture {
            get { return ResourceManager.GetString("MainMenuCapture", Culture); }
        }

        internal static string MainMenuFile {
            get { return ResourceManager.GetString("MainMenuFile", Culture); }
        }

        internal static string MainMenuFileAbout {
            get { return ResourceManager.GetString("MainMenuFileAbout", Culture); }
        }

        internal static string MainMenuFileOpen {
            get { return ResourceManager.GetString("MainMenuFileOpen", Culture); }
        }

        internal static string MainMenuFileSaveAs {
            get { return ResourceManager.GetString("MainMenuFileSaveAs", Culture); }
        }

        internal static string MainMenuLiveVideo {
            get { return ResourceManager.GetString("MainMenuLiveVideo", Culture); }
        }

        internal static string MainMenuTitle {
            get { return ResourceManager.GetString("MainMenuTitle", Culture); }
        }

        internal static string MessageFileExistsReplace {
            get { return ResourceManager.GetString("MessageFileExistsReplace", Culture); }
        }

        internal static string MessageFileExistsTitle {
            get { return ResourceManager.GetString("MessageFileExistsTitle", Culture); }
        }

        internal static string MessageOpenFileError {
            get { return ResourceManager.GetString("MessageOpenFileError", Culture); }
        }

        internal static string MessageSaveToFileError {
            get { return ResourceManager.GetString("MessageSaveToFileError", Culture); }
        }

        internal static string Msg_ProbeNotConnectedOnVideoPort {
            get { return ResourceManager.GetString("Msg_ProbeNotConnectedOnVideoPort", Culture); }
        }

        internal static string ProbeStatusConnected {
            get { return ResourceManager.GetString("ProbeStatusConnected", Culture); }
        }

        internal static string ProbeStatusNotConnected {
            get { return ResourceManager.GetString("ProbeStatusNotConnected", Culture); }
        }

        internal static global::System.Drawing.Bitmap Brightness {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Brightness", Culture); }
        }

        internal static global::System.Drawing.Bitmap BrightnessDisabled {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BrightnessDisabled", Culture); }
        }

        internal static global::System.Drawing.Bitmap Contrast {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Contrast", Culture); }
        }

        internal static global::System.Drawing.Bitmap ContrastDisabled {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ContrastDisabled", Culture); }
        }
    }
}
