/*
 * Adds a read-only, application-scoped string setting, RemovableDriveFolder, to the generated
 * Settings class, with an empty default.
 */
namespace USBDataMover.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
        }
        
        /// <summary>
        /// Folder that stands in for a removable drive (USBDetector); empty for none.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RemovableDriveFolder {
            // Application-scoped settings get no setter here, so the value comes only from the
            // configuration file or the default.
            get {
                return ((string)(this["RemovableDriveFolder"]));
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
