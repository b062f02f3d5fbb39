namespace Ralsanex.Kernos.MiniShell.Properties {
    using System;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Kernos.MiniShell.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AboutPhoneInternational {
            get {
                return ResourceManager.GetString("AboutPhoneInternational", resourceCulture);
            }
        }
        
        internal static string AboutPhoneTollFree {
            get {
                return ResourceManager.GetString("AboutPhoneTollFree", resourceCulture);
            }
        }
        
        internal static string AddressLocalBus {
            get {
                return ResourceManager.GetString("AddressLocalBus", resourceCulture);
            }
        }
        
        internal static string AddressSerial {
            get {
                return ResourceManager.GetString("AddressSerial", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap bluetooth32 {
            get {
                object obj = ResourceManager.GetObject("bluetooth32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BlueToothOFF1 {
            get {
                object obj = ResourceManager.GetObject("BlueToothOFF1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BlueToothON {
            get {
                object obj = ResourceManager.GetObject("BlueToothON", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ChineseValidation {
            get {
                return ResourceManager.GetString("ChineseValidation", resourceCulture);
            }
        }
        
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Icon DefaultWindowIcon {
            get {
                object obj = ResourceManager.GetObject("DefaultWindowIcon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string DetectingModules {
            get {
                return ResourceManager.GetString("DetectingModules", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap DisplayIcons {
            get {
                object obj = ResourceManager.GetObject("DisplayIcons", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DisplayList {
            get {
                object obj = ResourceManager.GetObject("DisplayList", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DisplayList1 {
            get {
                object obj = ResourceManager.GetObject("DisplayList1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DisplayRefresh {
            get {
                object obj = ResourceManager.GetObject("DisplayRefresh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string fsquirt {
            get {
                return ResourceManager.GetString("fsquirt", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Icon GenericApplication {
            get {
                object obj = ResourceManager.GetObject("GenericApplication", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string GlobalMB {
            get {
                return ResourceManager.GetString("GlobalMB", resourceCulture);
            }
        }
        
        internal static string GlobalSerialNumber {
            get {
                return ResourceManager.GetString("GlobalSerialNumber", resourceCulture);
            }
        }
        
        internal static string MailToError {
            get {
                return ResourceManager.GetString("MailToError", resourceCulture);
            }
        }
        
        internal static string MainFormButtonControlPanelText {
            get {
                return ResourceManager.GetString("MainFormButtonControlPanelText", resourceCulture);
            }
        }
        
        internal static string MainFormButtonFiberScopeText {
            get {
                return ResourceManager.GetString("MainFormButtonFiberScopeText", resourceCulture);
            }
        }
        
        internal static string MainFormButtonFileManagerText {
            get {
                return ResourceManager.GetString("MainFormButtonFileManagerText", resourceCulture);
            }
        }
        
        internal static string MainFormButtonHelpText {
            get {
                return ResourceManager.GetString("MainFormButtonHelpText", resourceCulture);
            }
        }
        
        internal static string MainFormButtonPowerMeterText {
            get {
                return ResourceManager.GetString("MainFormButtonPowerMeterText", resourceCulture);
            }
        }
        
        internal static string MainFormButtonStartText {
            get {
                return ResourceManager.GetString("MainFormButtonStartText", resourceCulture);
            }
        }
        
        internal static string MainFormButtonSystemInfoText {
            get {
                return ResourceManager.GetString("MainFormButtonSystemInfoText", resourceCulture);
            }
        }
        
        internal static string MainFormDisplayButtonRefresh {
            get {
                return ResourceManager.GetString("MainFormDisplayButtonRefresh", resourceCulture);
            }
        }
        
        internal static string MainFormErrorMissingFile {
            get {
                return ResourceManager.GetString("MainFormErrorMissingFile", resourceCulture);
            }
        }
        
        internal static string MainFormErrorWhileLaunching {
            get {
                return ResourceManager.GetString("MainFormErrorWhileLaunching", resourceCulture);
            }
        }
        
        internal static string MainFormFileNotFoundException {
            get {
                return ResourceManager.GetString("MainFormFileNotFoundException", resourceCulture);
            }
        }
        
        internal static string MainFormLabelAppRunningText {
            get {
                return ResourceManager.GetString("MainFormLabelAppRunningText", resourceCulture);
            }
        }
        
        internal static string MainFormPanelApplicationsText {
            get {
                return ResourceManager.GetString("MainFormPanelApplicationsText", resourceCulture);
            }
        }
        
        internal static string MainFormPanelModulesText {
            get {
                return ResourceManager.GetString("MainFormPanelModulesText", resourceCulture);
            }
        }
        
        internal static string MainFormPanelProgramsText {
            get {
                return ResourceManager.GetString("MainFormPanelProgramsText", resourceCulture);
            }
        }
        
        internal static string MainMenuTitle {
            get {
                return ResourceManager.GetString("MainMenuTitle", resourceCulture);
            }
        }
        
        internal static string MessageCloseDoNotShow {
            get {
                return ResourceManager.GetString("MessageCloseDoNotShow", resourceCulture);
            }
        }
        
        internal static string MessageCloseShell {
            get {
                return ResourceManager.GetString("MessageCloseShell", resourceCulture);
            }
        }
        
        internal static string MessageCloseShellFunctionalities {
            get {
                return ResourceManager.GetString("MessageCloseShellFunctionalities", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Icon Module1Slot {
            get {
                object obj = ResourceManager.GetObject("Module1Slot", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static string ModuleUnknownModule {
            get {
                return ResourceManager.GetString("ModuleUnknownModule", resourceCulture);
            }
        }
        
        internal static string NoEmailClient {
            get {
                return ResourceManager.GetString("NoEmailClient", resourceCulture);
            }
        }
        
        internal static string NoModuleDetected {
            get {
                return ResourceManager.GetString("NoModuleDetected", resourceCulture);
            }
        }
        
        internal static string SN {
            get {
                return ResourceManager.GetString("SN", resourceCulture);
            }
        }
        
        internal static string SystemInfoButtonCancelText {
            get {
                return ResourceManager.GetString("SystemInfoButtonCancelText", resourceCulture);
            }
        }
        
        internal static string SystemInfoButtonOKText {
            get {
                return ResourceManager.GetString("SystemInfoButtonOKText", resourceCulture);
            }
        }
        
        internal static string SystemInfoFax {
            get {
                return ResourceManager.GetString("SystemInfoFax", resourceCulture);
            }
        }
        
        internal static string SystemInfoFormText {
            get {
                return ResourceManager.GetString("SystemInfoFormText", resourceCulture);
            }
        }
        
        internal static string SystemInfoFrameContactText {
            get {
                return ResourceManager.GetString("SystemInfoFrameContactText", resourceCulture);
            }
        }
        
        internal static string SystemInfoIpAddress {
            get {
                return ResourceManager.GetString("SystemInfoIpAddress", resourceCulture);
            }
        }
        
        internal static string SystemInfoIpAddresses {
            get {
                return ResourceManager.GetString("SystemInfoIpAddresses", resourceCulture);
            }
        }
        
        internal static string SystemInfoMenuAbout {
            get {
                return ResourceManager.GetString("SystemInfoMenuAbout", resourceCulture);
            }
        }
        
        internal static string SystemInfoMenuFTB150 {
            get {
                return ResourceManager.GetString("SystemInfoMenuFTB150", resourceCulture);
            }
        }
        
        internal static string SystemInfoMenuModules {
            get {
                return ResourceManager.GetString("SystemInfoMenuModules", resourceCulture);
            }
        }
        
        internal static string SystemInfoMenuVersions {
            get {
                return ResourceManager.GetString("SystemInfoMenuVersions", resourceCulture);
            }
        }
        
        internal static string SystemInfoModulesHeaderField {
            get {
                return ResourceManager.GetString("SystemInfoModulesHeaderField", resourceCulture);
            }
        }
        
        internal static string SystemInfoModulesHeaderValue {
            get {
                return ResourceManager.GetString("SystemInfoModulesHeaderValue", resourceCulture);
            }
        }
        
        internal static string SystemInfoModulesTableAddress {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableAddress", resourceCulture);
            }
        }
        
        internal static string SystemInfoModulesTableModule {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableModule", resourceCulture);
            }
        }
        
        internal static string SystemInfoModulesTableModuleID {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableModuleID", resourceCulture);
            }
        }
        
        internal static string SystemInfoModulesTableName {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableName", resourceCulture);
            }
        }
        
        internal static string SystemInfoModulesTableSN {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableSN", resourceCulture);
            }
        }
        
        internal static string SystemInfoPanelInfoText {
            get {
                return ResourceManager.GetString("SystemInfoPanelInfoText", resourceCulture);
            }
        }
        
        internal static string SystemInfoPanelSubjectText {
            get {
                return ResourceManager.GetString("SystemInfoPanelSubjectText", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformHeaderField {
            get {
                return ResourceManager.GetString("SystemInfoPlatformHeaderField", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformHeaderValue {
            get {
                return ResourceManager.GetString("SystemInfoPlatformHeaderValue", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTableAvailableFlash {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableAvailableFlash", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTableFlash {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableFlash", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTableModel {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableModel", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTableNotPresent {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableNotPresent", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTablePlatform {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTablePlatform", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTablePowerMeter {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTablePowerMeter", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTablePresent {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTablePresent", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTableRam {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableRam", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTableSN {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableSN", resourceCulture);
            }
        }
        
        internal static string SystemInfoPlatformTableVFL {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableVFL", resourceCulture);
            }
        }
        
        internal static string SystemInfoVersionHeaderComponent {
            get {
                return ResourceManager.GetString("SystemInfoVersionHeaderComponent", resourceCulture);
            }
        }
        
        internal static string SystemInfoVersionHeaderVersion {
            get {
                return ResourceManager.GetString("SystemInfoVersionHeaderVersion", resourceCulture);
            }
        }
        
        internal static string SystemShutdownMessage {
            get {
                return ResourceManager.GetString("SystemShutdownMessage", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap VncManyUsers {
            get {
                object obj = ResourceManager.GetObject("VncManyUsers", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap VncMask {
            get {
                object obj = ResourceManager.GetObject("VncMask", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap VncOneUser {
            get {
                object obj = ResourceManager.GetObject("VncOneUser", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WebError {
            get {
                return ResourceManager.GetString("WebError", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Connecting {
            get {
                object obj = ResourceManager.GetObject("WiFi_Connecting", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Detected {
            get {
                object obj = ResourceManager.GetObject("WiFi_Detected", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Level_0 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_0", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Level_1 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Level_2 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Level_3 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Level_4 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_4", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Level_5 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_5", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_No_Internet_Access {
            get {
                object obj = ResourceManager.GetObject("WiFi_No_Internet_Access", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WiFi_Off {
            get {
                object obj = ResourceManager.GetObject("WiFi_Off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
