namespace USBDataMover.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Parameterless constructor for the settings class; the event handler stubs below are not
        /// attached to any event here.
        /// </summary>
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
