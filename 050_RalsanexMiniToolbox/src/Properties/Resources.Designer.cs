namespace Ralsanex.MiniToolbox.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.MiniToolbox.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée du numéro de téléphone international.
        /// </summary>
        internal static string AboutPhoneInternational {
            get {
                return ResourceManager.GetString("AboutPhoneInternational", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée du numéro de téléphone sans frais.
        /// </summary>
        internal static string AboutPhoneTollFree {
            get {
                return ResourceManager.GetString("AboutPhoneTollFree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 11.
        /// </summary>
        internal static string AddressLocalBus {
            get {
                return ResourceManager.GetString("AddressLocalBus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1.
        /// </summary>
        internal static string AddressSerial {
            get {
                return ResourceManager.GetString("AddressSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cycle Count.
        /// </summary>
        internal static string BattCycleCount {
            get {
                return ResourceManager.GetString("BattCycleCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manufactured.
        /// </summary>
        internal static string BattManufactureDate {
            get {
                return ResourceManager.GetString("BattManufactureDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bluetooth32 {
            get {
                object obj = ResourceManager.GetObject("bluetooth32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BlueToothOFF {
            get {
                object obj = ResourceManager.GetObject("BlueToothOFF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BlueToothOFF1 {
            get {
                object obj = ResourceManager.GetObject("BlueToothOFF1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BlueToothON {
            get {
                object obj = ResourceManager.GetObject("BlueToothON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à calc.
        /// </summary>
        internal static string Calculator {
            get {
                return ResourceManager.GetString("Calculator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à http://technet.microsoft.com/ja-jp/library/ms722557.aspx.
        /// </summary>
        internal static string ChineseValidation {
            get {
                return ResourceManager.GetString("ChineseValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Close.
        /// </summary>
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Detecting...
        /// </summary>
        internal static string DetectingModules {
            get {
                return ResourceManager.GetString("DetectingModules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DisplayIcons {
            get {
                object obj = ResourceManager.GetObject("DisplayIcons", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DisplayList {
            get {
                object obj = ResourceManager.GetObject("DisplayList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DisplayList1 {
            get {
                object obj = ResourceManager.GetObject("DisplayList1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DisplayRefresh {
            get {
                object obj = ResourceManager.GetObject("DisplayRefresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExitIcon {
            get {
                object obj = ResourceManager.GetObject("ExitIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à fsquirt.
        /// </summary>
        internal static string fsquirt {
            get {
                return ResourceManager.GetString("fsquirt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MB.
        /// </summary>
        internal static string GlobalMB {
            get {
                return ResourceManager.GetString("GlobalMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serial Number.
        /// </summary>
        internal static string GlobalSerialNumber {
            get {
                return ResourceManager.GetString("GlobalSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hardware Failure Detected.
        ///Please reboot.
        /// </summary>
        internal static string HardwareProblem {
            get {
                return ResourceManager.GetString("HardwareProblem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inline Power Meter.
        /// </summary>
        internal static string InlinePowerMeter {
            get {
                return ResourceManager.GetString("InlinePowerMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon JPerf {
            get {
                object obj = ResourceManager.GetObject("JPerf", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap logo {
            get {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Failed to initiate your email message.
        /// </summary>
        internal static string MailToError {
            get {
                return ResourceManager.GetString("MailToError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control Panel.
        /// </summary>
        internal static string MainFormButtonControlPanelText {
            get {
                return ResourceManager.GetString("MainFormButtonControlPanelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FiberScope.
        /// </summary>
        internal static string MainFormButtonFiberScopeText {
            get {
                return ResourceManager.GetString("MainFormButtonFiberScopeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File Manager.
        /// </summary>
        internal static string MainFormButtonFileManagerText {
            get {
                return ResourceManager.GetString("MainFormButtonFileManagerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Help.
        /// </summary>
        internal static string MainFormButtonHelpText {
            get {
                return ResourceManager.GetString("MainFormButtonHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Power Meter.
        /// </summary>
        internal static string MainFormButtonPowerMeterText {
            get {
                return ResourceManager.GetString("MainFormButtonPowerMeterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Power Meter
        ///(Multi-Port).
        /// </summary>
        internal static string MainFormButtonPowerMeterTextMulti {
            get {
                return ResourceManager.GetString("MainFormButtonPowerMeterTextMulti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Access Scan...
        /// </summary>
        internal static string MainFormButtonStartText {
            get {
                return ResourceManager.GetString("MainFormButtonStartText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à System Info.
        /// </summary>
        internal static string MainFormButtonSystemInfoText {
            get {
                return ResourceManager.GetString("MainFormButtonSystemInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refresh.
        /// </summary>
        internal static string MainFormDisplayButtonRefresh {
            get {
                return ResourceManager.GetString("MainFormDisplayButtonRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File not found.
        /// </summary>
        internal static string MainFormErrorMissingFile {
            get {
                return ResourceManager.GetString("MainFormErrorMissingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error while launching the application.
        /// </summary>
        internal static string MainFormErrorWhileLaunching {
            get {
                return ResourceManager.GetString("MainFormErrorWhileLaunching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File not found.
        /// </summary>
        internal static string MainFormFileNotFoundException {
            get {
                return ResourceManager.GetString("MainFormFileNotFoundException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The Jaxx Application is running.
        /// </summary>
        internal static string MainFormLabelAppRunningText {
            get {
                return ResourceManager.GetString("MainFormLabelAppRunningText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Applications.
        /// </summary>
        internal static string MainFormPanelApplicationsText {
            get {
                return ResourceManager.GetString("MainFormPanelApplicationsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modules.
        /// </summary>
        internal static string MainFormPanelModulesText {
            get {
                return ResourceManager.GetString("MainFormPanelModulesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Programs.
        /// </summary>
        internal static string MainFormPanelProgramsText {
            get {
                return ResourceManager.GetString("MainFormPanelProgramsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test Tools.
        /// </summary>
        internal static string MainFormPanelTestToolsText {
            get {
                return ResourceManager.GetString("MainFormPanelTestToolsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Menu.
        /// </summary>
        internal static string MainMenuTitle {
            get {
                return ResourceManager.GetString("MainMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MDI.
        /// </summary>
        internal static string MDIVersion {
            get {
                return ResourceManager.GetString("MDIVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to close the Shell?.
        /// </summary>
        internal static string MessageCloseShell {
            get {
                return ResourceManager.GetString("MessageCloseShell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connect to a Wireless Network.
        /// </summary>
        internal static string MessageWifiConnect {
            get {
                return ResourceManager.GetString("MessageWifiConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Module1Slot {
            get {
                object obj = ResourceManager.GetObject("Module1Slot", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No application associated with this module.
        /// </summary>
        internal static string ModuleUnknownModule {
            get {
                return ResourceManager.GetString("ModuleUnknownModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Failed to send your email message because no email client was found on this computer.
        /// </summary>
        internal static string NoEmailClient {
            get {
                return ResourceManager.GetString("NoEmailClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No modules detected.
        /// </summary>
        internal static string NoModuleDetected {
            get {
                return ResourceManager.GetString("NoModuleDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NotePad.
        /// </summary>
        internal static string Notepad {
            get {
                return ResourceManager.GetString("Notepad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à S/N.
        /// </summary>
        internal static string SN {
            get {
                return ResourceManager.GetString("SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;OK.
        /// </summary>
        internal static string SystemInfoButtonOKText {
            get {
                return ResourceManager.GetString("SystemInfoButtonOKText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fax: {0}.
        /// </summary>
        internal static string SystemInfoFax {
            get {
                return ResourceManager.GetString("SystemInfoFax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jaxx Access Scan.
        /// </summary>
        internal static string SystemInfoFormText {
            get {
                return ResourceManager.GetString("SystemInfoFormText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contact information.
        /// </summary>
        internal static string SystemInfoFrameContactText {
            get {
                return ResourceManager.GetString("SystemInfoFrameContactText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IP Address.
        /// </summary>
        internal static string SystemInfoIpAddress {
            get {
                return ResourceManager.GetString("SystemInfoIpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Enable IP Addresses.
        /// </summary>
        internal static string SystemInfoIpAddresses {
            get {
                return ResourceManager.GetString("SystemInfoIpAddresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à About.
        /// </summary>
        internal static string SystemInfoMenuAbout {
            get {
                return ResourceManager.GetString("SystemInfoMenuAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FTB-150.
        /// </summary>
        internal static string SystemInfoMenuFTB150 {
            get {
                return ResourceManager.GetString("SystemInfoMenuFTB150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modules.
        /// </summary>
        internal static string SystemInfoMenuModules {
            get {
                return ResourceManager.GetString("SystemInfoMenuModules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Software Versions.
        /// </summary>
        internal static string SystemInfoMenuVersions {
            get {
                return ResourceManager.GetString("SystemInfoMenuVersions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Field.
        /// </summary>
        internal static string SystemInfoModulesHeaderField {
            get {
                return ResourceManager.GetString("SystemInfoModulesHeaderField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Value.
        /// </summary>
        internal static string SystemInfoModulesHeaderValue {
            get {
                return ResourceManager.GetString("SystemInfoModulesHeaderValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Address.
        /// </summary>
        internal static string SystemInfoModulesTableAddress {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Module.
        /// </summary>
        internal static string SystemInfoModulesTableModule {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ID.
        /// </summary>
        internal static string SystemInfoModulesTableModuleID {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableModuleID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name.
        /// </summary>
        internal static string SystemInfoModulesTableName {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serial Number.
        /// </summary>
        internal static string SystemInfoModulesTableSN {
            get {
                return ResourceManager.GetString("SystemInfoModulesTableSN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Info.
        /// </summary>
        internal static string SystemInfoPanelInfoText {
            get {
                return ResourceManager.GetString("SystemInfoPanelInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Subject.
        /// </summary>
        internal static string SystemInfoPanelSubjectText {
            get {
                return ResourceManager.GetString("SystemInfoPanelSubjectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Field.
        /// </summary>
        internal static string SystemInfoPlatformHeaderField {
            get {
                return ResourceManager.GetString("SystemInfoPlatformHeaderField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Value.
        /// </summary>
        internal static string SystemInfoPlatformHeaderValue {
            get {
                return ResourceManager.GetString("SystemInfoPlatformHeaderValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Available Flash.
        /// </summary>
        internal static string SystemInfoPlatformTableAvailableFlash {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableAvailableFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Flash.
        /// </summary>
        internal static string SystemInfoPlatformTableFlash {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Model.
        /// </summary>
        internal static string SystemInfoPlatformTableModel {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Not Present.
        /// </summary>
        internal static string SystemInfoPlatformTableNotPresent {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableNotPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Platform.
        /// </summary>
        internal static string SystemInfoPlatformTablePlatform {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTablePlatform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Power Meter.
        /// </summary>
        internal static string SystemInfoPlatformTablePowerMeter {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTablePowerMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Present.
        /// </summary>
        internal static string SystemInfoPlatformTablePresent {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTablePresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RAM.
        /// </summary>
        internal static string SystemInfoPlatformTableRam {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableRam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serial Number.
        /// </summary>
        internal static string SystemInfoPlatformTableSN {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableSN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VFL.
        /// </summary>
        internal static string SystemInfoPlatformTableVFL {
            get {
                return ResourceManager.GetString("SystemInfoPlatformTableVFL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Component.
        /// </summary>
        internal static string SystemInfoVersionHeaderComponent {
            get {
                return ResourceManager.GetString("SystemInfoVersionHeaderComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version.
        /// </summary>
        internal static string SystemInfoVersionHeaderVersion {
            get {
                return ResourceManager.GetString("SystemInfoVersionHeaderVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à System Settings.
        /// </summary>
        internal static string SystemSettings {
            get {
                return ResourceManager.GetString("SystemSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A critical error happened, the platform needs to shutdown.
        ///
        ///Select OK to shutdown.
        /// </summary>
        internal static string SystemShutdownMessage {
            get {
                return ResourceManager.GetString("SystemShutdownMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à System Upgrade.
        /// </summary>
        internal static string SystemUpgrade {
            get {
                return ResourceManager.GetString("SystemUpgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Access PC...
        /// </summary>
        internal static string TightVNCStart {
            get {
                return ResourceManager.GetString("TightVNCStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stop VNC Server.
        /// </summary>
        internal static string TightVNCStop {
            get {
                return ResourceManager.GetString("TightVNCStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wireless Network Connections.
        /// </summary>
        internal static string TitleNetworkConnections {
            get {
                return ResourceManager.GetString("TitleNetworkConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon ToolboxMainIcon {
            get {
                object obj = ResourceManager.GetObject("ToolboxMainIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon UnknownModule {
            get {
                object obj = ResourceManager.GetObject("UnknownModule", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à v.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Vnc_Base {
            get {
                object obj = ResourceManager.GetObject("Vnc_Base", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Vnc_Start {
            get {
                object obj = ResourceManager.GetObject("Vnc_Start", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon Vnc_Stop {
            get {
                object obj = ResourceManager.GetObject("Vnc_Stop", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VncManyUsers {
            get {
                object obj = ResourceManager.GetObject("VncManyUsers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VncMask {
            get {
                object obj = ResourceManager.GetObject("VncMask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VncOneUser {
            get {
                object obj = ResourceManager.GetObject("VncOneUser", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error getting address: {0}.
        /// </summary>
        internal static string WebError {
            get {
                return ResourceManager.GetString("WebError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Weee {
            get {
                object obj = ResourceManager.GetObject("Weee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Connecting {
            get {
                object obj = ResourceManager.GetObject("WiFi_Connecting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Detected {
            get {
                object obj = ResourceManager.GetObject("WiFi_Detected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Level_0 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Level_1 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Level_2 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Level_3 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Level_4 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Level_5 {
            get {
                object obj = ResourceManager.GetObject("WiFi_Level_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_No_Internet_Access {
            get {
                object obj = ResourceManager.GetObject("WiFi_No_Internet_Access", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource d'image de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WiFi_Off {
            get {
                object obj = ResourceManager.GetObject("WiFi_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connect to a Wireless Network.
        /// </summary>
        internal static string WiFiConnect {
            get {
                return ResourceManager.GetString("WiFiConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée.
        /// </summary>
        internal static System.Drawing.Icon WiFiConnectIcon {
            get {
                object obj = ResourceManager.GetObject("WiFiConnectIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
