namespace Ralsanex.Platform.UpdateManager.Properties {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Ralsanex.Platform.UpdateManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        internal static string About_Addrs1 {
            get {
                return ResourceManager.GetString("About_Addrs1", resourceCulture);
            }
        }
        internal static string About_Addrs2 {
            get {
                return ResourceManager.GetString("About_Addrs2", resourceCulture);
            }
        }
        internal static string About_Addrs3 {
            get {
                return ResourceManager.GetString("About_Addrs3", resourceCulture);
            }
        }
        internal static string About_Ca_US {
            get {
                return ResourceManager.GetString("About_Ca_US", resourceCulture);
            }
        }
        internal static string About_Copyright {
            get {
                return ResourceManager.GetString("About_Copyright", resourceCulture);
            }
        }
        internal static string About_norrazo {
            get {
                return ResourceManager.GetString("About_norrazo", resourceCulture);
            }
        }
        internal static string About_NorrazoAddrs1 {
            get {
                return ResourceManager.GetString("About_NorrazoAddrs1", resourceCulture);
            }
        }
        internal static string About_NorrazoAddrs2 {
            get {
                return ResourceManager.GetString("About_NorrazoAddrs2", resourceCulture);
            }
        }
        internal static string About_NorrazoAddrs3 {
            get {
                return ResourceManager.GetString("About_NorrazoAddrs3", resourceCulture);
            }
        }
        internal static string About_NorrazoName {
            get {
                return ResourceManager.GetString("About_NorrazoName", resourceCulture);
            }
        }
        internal static string About_Email {
            get {
                return ResourceManager.GetString("About_Email", resourceCulture);
            }
        }
        internal static string About_dorlerex {
            get {
                return ResourceManager.GetString("About_dorlerex", resourceCulture);
            }
        }
        internal static string About_DorlerexName {
            get {
                return ResourceManager.GetString("About_DorlerexName", resourceCulture);
            }
        }
        internal static string About_Fax {
            get {
                return ResourceManager.GetString("About_Fax", resourceCulture);
            }
        }
        internal static string About_International {
            get {
                return ResourceManager.GetString("About_International", resourceCulture);
            }
        }
        internal static string About_Phone {
            get {
                return ResourceManager.GetString("About_Phone", resourceCulture);
            }
        }
        internal static string About_RightsReserved {
            get {
                return ResourceManager.GetString("About_RightsReserved", resourceCulture);
            }
        }
        internal static string About_TechSupport {
            get {
                return ResourceManager.GetString("About_TechSupport", resourceCulture);
            }
        }
        internal static string About_UnableToOpenURL {
            get {
                return ResourceManager.GetString("About_UnableToOpenURL", resourceCulture);
            }
        }
        internal static string About_UpdateManager {
            get {
                return ResourceManager.GetString("About_UpdateManager", resourceCulture);
            }
        }
        internal static string About_Version {
            get {
                return ResourceManager.GetString("About_Version", resourceCulture);
            }
        }
        internal static string About_Year {
            get {
                return ResourceManager.GetString("About_Year", resourceCulture);
            }
        }
        internal static string AddWizard_AddProduct {
            get {
                return ResourceManager.GetString("AddWizard_AddProduct", resourceCulture);
            }
        }
        internal static string AddWizard_Progression_CancelInstallation {
            get {
                return ResourceManager.GetString("AddWizard_Progression_CancelInstallation", resourceCulture);
            }
        }
        internal static string Application {
            get {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        internal static string Application_Error {
            get {
                return ResourceManager.GetString("Application_Error", resourceCulture);
            }
        }
        internal static string Authentication_lablelHeader {
            get {
                return ResourceManager.GetString("Authentication_lablelHeader", resourceCulture);
            }
        }
        internal static string Authentication_lblDomain {
            get {
                return ResourceManager.GetString("Authentication_lblDomain", resourceCulture);
            }
        }
        internal static string Authentication_password {
            get {
                return ResourceManager.GetString("Authentication_password", resourceCulture);
            }
        }
        internal static string Authentication_userName {
            get {
                return ResourceManager.GetString("Authentication_userName", resourceCulture);
            }
        }
        internal static string BaseLineSelectionView_Message1 {
            get {
                return ResourceManager.GetString("BaseLineSelectionView_Message1", resourceCulture);
            }
        }
        internal static string BaseLineSelectionView_Message2 {
            get {
                return ResourceManager.GetString("BaseLineSelectionView_Message2", resourceCulture);
            }
        }
        internal static string BaselineSelectionView_SelectToolboxbaselineversion {
            get {
                return ResourceManager.GetString("BaselineSelectionView_SelectToolboxbaselineversion", resourceCulture);
            }
        }
        internal static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }
        internal static string Button_AddProducts {
            get {
                return ResourceManager.GetString("Button_AddProducts", resourceCulture);
            }
        }
        internal static string Button_Back {
            get {
                return ResourceManager.GetString("Button_Back", resourceCulture);
            }
        }
        internal static string Button_Browse {
            get {
                return ResourceManager.GetString("Button_Browse", resourceCulture);
            }
        }
        internal static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        internal static string Button_Close {
            get {
                return ResourceManager.GetString("Button_Close", resourceCulture);
            }
        }
        internal static string Button_ContractManager {
            get {
                return ResourceManager.GetString("Button_ContractManager", resourceCulture);
            }
        }
        internal static string Button_Install {
            get {
                return ResourceManager.GetString("Button_Install", resourceCulture);
            }
        }
        internal static string Button_LoggerSave {
            get {
                return ResourceManager.GetString("Button_LoggerSave", resourceCulture);
            }
        }
        internal static string Button_Maintenance {
            get {
                return ResourceManager.GetString("Button_Maintenance", resourceCulture);
            }
        }
        internal static string Button_Next {
            get {
                return ResourceManager.GetString("Button_Next", resourceCulture);
            }
        }
        internal static string Button_Ok {
            get {
                return ResourceManager.GetString("Button_Ok", resourceCulture);
            }
        }
        internal static string Button_RemoveProducts {
            get {
                return ResourceManager.GetString("Button_RemoveProducts", resourceCulture);
            }
        }
        internal static string Button_TestConnection {
            get {
                return ResourceManager.GetString("Button_TestConnection", resourceCulture);
            }
        }
        internal static string Button_Update {
            get {
                return ResourceManager.GetString("Button_Update", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap CheckboxNot_Selected {
            get {
                object obj = ResourceManager.GetObject("CheckboxNot_Selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap CheckboxSelected {
            get {
                object obj = ResourceManager.GetObject("CheckboxSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        internal static string ConfirmationView_ConfirmationMessage {
            get {
                return ResourceManager.GetString("ConfirmationView_ConfirmationMessage", resourceCulture);
            }
        }
        internal static string ConfirmationView_ConfirmationMessage2 {
            get {
                return ResourceManager.GetString("ConfirmationView_ConfirmationMessage2", resourceCulture);
            }
        }
        internal static string ConfirmationView_ConfirmationMessage3 {
            get {
                return ResourceManager.GetString("ConfirmationView_ConfirmationMessage3", resourceCulture);
            }
        }
        internal static string ConfirmationView_DependencyNotAvailableMessage {
            get {
                return ResourceManager.GetString("ConfirmationView_DependencyNotAvailableMessage", resourceCulture);
            }
        }
        internal static string ConfirmationView_DependencyNotAvailableMessage1 {
            get {
                return ResourceManager.GetString("ConfirmationView_DependencyNotAvailableMessage1", resourceCulture);
            }
        }
        internal static string ConfirmationView_DependencyNotAvailableMessage2 {
            get {
                return ResourceManager.GetString("ConfirmationView_DependencyNotAvailableMessage2", resourceCulture);
            }
        }
        internal static string ConfirmationView_InCompatibleVersionMessage {
            get {
                return ResourceManager.GetString("ConfirmationView_InCompatibleVersionMessage", resourceCulture);
            }
        }
        internal static string ConfirmationView_InCompatibleVersionMessage1 {
            get {
                return ResourceManager.GetString("ConfirmationView_InCompatibleVersionMessage1", resourceCulture);
            }
        }
        internal static string ConfirmationView_InCompatibleVersionMessage2 {
            get {
                return ResourceManager.GetString("ConfirmationView_InCompatibleVersionMessage2", resourceCulture);
            }
        }
        internal static string ConfirmationView_InvalidLicense_Header {
            get {
                return ResourceManager.GetString("ConfirmationView_InvalidLicense_Header", resourceCulture);
            }
        }
        internal static string ConfirmationView_InvalidLicense_Message {
            get {
                return ResourceManager.GetString("ConfirmationView_InvalidLicense_Message", resourceCulture);
            }
        }
        internal static string ConfirmationView_InvalidLicense_MessageEnd {
            get {
                return ResourceManager.GetString("ConfirmationView_InvalidLicense_MessageEnd", resourceCulture);
            }
        }
        internal static string ConfirmationView_MissingFilesMessage {
            get {
                return ResourceManager.GetString("ConfirmationView_MissingFilesMessage", resourceCulture);
            }
        }
        internal static string ConfirmationView_MissingFilesMessage1 {
            get {
                return ResourceManager.GetString("ConfirmationView_MissingFilesMessage1", resourceCulture);
            }
        }
        internal static string ConfirmationView_MissingFilesMessage2 {
            get {
                return ResourceManager.GetString("ConfirmationView_MissingFilesMessage2", resourceCulture);
            }
        }
        internal static string ConfirmationView_MSINotAvailable {
            get {
                return ResourceManager.GetString("ConfirmationView_MSINotAvailable", resourceCulture);
            }
        }
        internal static string ConfirmationView_NoProductSelected {
            get {
                return ResourceManager.GetString("ConfirmationView_NoProductSelected", resourceCulture);
            }
        }
        internal static string ConfirmationView_NotSelected {
            get {
                return ResourceManager.GetString("ConfirmationView_NotSelected", resourceCulture);
            }
        }
        internal static string ConfirmationView_Product_NotSelected {
            get {
                return ResourceManager.GetString("ConfirmationView_Product_NotSelected", resourceCulture);
            }
        }
        internal static string ConfirmationView_UninstallAddUpdateConfirmationMessage {
            get {
                return ResourceManager.GetString("ConfirmationView_UninstallAddUpdateConfirmationMessage", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap NorrazoLogo {
            get {
                object obj = ResourceManager.GetObject("NorrazoLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap dataGridViewCellStyle4_YesValue {
            get {
                object obj = ResourceManager.GetObject("dataGridViewCellStyle4_YesValue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string EULA_Accept {
            get {
                return ResourceManager.GetString("EULA_Accept", resourceCulture);
            }
        }
        internal static string EULA_AcceptTerms {
            get {
                return ResourceManager.GetString("EULA_AcceptTerms", resourceCulture);
            }
        }
        internal static string EULA_AgreementIndication {
            get {
                return ResourceManager.GetString("EULA_AgreementIndication", resourceCulture);
            }
        }
        internal static string Eula_btnContinue {
            get {
                return ResourceManager.GetString("Eula_btnContinue", resourceCulture);
            }
        }
        internal static string EULA_DonotAcceptTerms {
            get {
                return ResourceManager.GetString("EULA_DonotAcceptTerms", resourceCulture);
            }
        }
        internal static string Eula_Error {
            get {
                return ResourceManager.GetString("Eula_Error", resourceCulture);
            }
        }
        internal static string Eula_ErrorMessage {
            get {
                return ResourceManager.GetString("Eula_ErrorMessage", resourceCulture);
            }
        }
        internal static string EULA_EULALink {
            get {
                return ResourceManager.GetString("EULA_EULALink", resourceCulture);
            }
        }
        internal static string EULA_IndicationNextStartup {
            get {
                return ResourceManager.GetString("EULA_IndicationNextStartup", resourceCulture);
            }
        }
        internal static string EULA_LicenseAgreement {
            get {
                return ResourceManager.GetString("EULA_LicenseAgreement", resourceCulture);
            }
        }
        internal static string EULA_Message {
            get {
                return ResourceManager.GetString("EULA_Message", resourceCulture);
            }
        }
        internal static string EULA_Print {
            get {
                return ResourceManager.GetString("EULA_Print", resourceCulture);
            }
        }
        internal static string EULA_ViewEULA {
            get {
                return ResourceManager.GetString("EULA_ViewEULA", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap DorlerexLOGO {
            get {
                object obj = ResourceManager.GetObject("DorlerexLOGO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string DORLEREXService_ServiceFailedMessage_Uninstallation {
            get {
                return ResourceManager.GetString("DORLEREXService_ServiceFailedMessage_Uninstallation", resourceCulture);
            }
        }
        internal static string DORLEREXService_ServiceStartFailedMessage {
            get {
                return ResourceManager.GetString("DORLEREXService_ServiceStartFailedMessage", resourceCulture);
            }
        }
        internal static string DORLEREXService_ServiceStopFailed_Message {
            get {
                return ResourceManager.GetString("DORLEREXService_ServiceStopFailed_Message", resourceCulture);
            }
        }
        internal static string ExportProducts {
            get {
                return ResourceManager.GetString("ExportProducts", resourceCulture);
            }
        }
        internal static System.Drawing.Icon Failed {
            get {
                object obj = ResourceManager.GetObject("Failed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static string FinishView_AbortedMessage {
            get {
                return ResourceManager.GetString("FinishView_AbortedMessage", resourceCulture);
            }
        }
        internal static string FinishView_FailedInstallation {
            get {
                return ResourceManager.GetString("FinishView_FailedInstallation", resourceCulture);
            }
        }
        internal static string FinishView_Finish {
            get {
                return ResourceManager.GetString("FinishView_Finish", resourceCulture);
            }
        }
        internal static string FinishView_InstallationAbortedText {
            get {
                return ResourceManager.GetString("FinishView_InstallationAbortedText", resourceCulture);
            }
        }
        internal static string FinishView_InstallationStatus {
            get {
                return ResourceManager.GetString("FinishView_InstallationStatus", resourceCulture);
            }
        }
        internal static string FinishView_ProductInstallationStatus {
            get {
                return ResourceManager.GetString("FinishView_ProductInstallationStatus", resourceCulture);
            }
        }
        internal static string General_CloseShellMsg1 {
            get {
                return ResourceManager.GetString("General_CloseShellMsg1", resourceCulture);
            }
        }
        internal static string General_CloseShellMsg2 {
            get {
                return ResourceManager.GetString("General_CloseShellMsg2", resourceCulture);
            }
        }
        internal static string General_InstallationHeader {
            get {
                return ResourceManager.GetString("General_InstallationHeader", resourceCulture);
            }
        }
        internal static string General_NewUM1 {
            get {
                return ResourceManager.GetString("General_NewUM1", resourceCulture);
            }
        }
        internal static string General_NewUM2 {
            get {
                return ResourceManager.GetString("General_NewUM2", resourceCulture);
            }
        }
        internal static string General_PleaseSelect {
            get {
                return ResourceManager.GetString("General_PleaseSelect", resourceCulture);
            }
        }
        internal static string General_ProductName {
            get {
                return ResourceManager.GetString("General_ProductName", resourceCulture);
            }
        }
        internal static string General_ProductSelection {
            get {
                return ResourceManager.GetString("General_ProductSelection", resourceCulture);
            }
        }
        internal static string General_RemoveProductWizard {
            get {
                return ResourceManager.GetString("General_RemoveProductWizard", resourceCulture);
            }
        }
        internal static string General_Summary {
            get {
                return ResourceManager.GetString("General_Summary", resourceCulture);
            }
        }
        internal static string General_Title {
            get {
                return ResourceManager.GetString("General_Title", resourceCulture);
            }
        }
        internal static string General_ToolboxBaselineSelection {
            get {
                return ResourceManager.GetString("General_ToolboxBaselineSelection", resourceCulture);
            }
        }
        internal static string General_UninstallationHeader {
            get {
                return ResourceManager.GetString("General_UninstallationHeader", resourceCulture);
            }
        }
        internal static string General_Uninstalled {
            get {
                return ResourceManager.GetString("General_Uninstalled", resourceCulture);
            }
        }
        internal static string General_UpdateStatus {
            get {
                return ResourceManager.GetString("General_UpdateStatus", resourceCulture);
            }
        }
        internal static string General_Version {
            get {
                return ResourceManager.GetString("General_Version", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap imgNULL {
            get {
                object obj = ResourceManager.GetObject("imgNULL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap InformationImage {
            get {
                object obj = ResourceManager.GetObject("InformationImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap License_Flag {
            get {
                object obj = ResourceManager.GetObject("License_Flag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap License_Lock {
            get {
                object obj = ResourceManager.GetObject("License_Lock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap License_RedFlag {
            get {
                object obj = ResourceManager.GetObject("License_RedFlag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string LogView_DateTime {
            get {
                return ResourceManager.GetString("LogView_DateTime", resourceCulture);
            }
        }
        internal static string LogView_LoggerClearHistory {
            get {
                return ResourceManager.GetString("LogView_LoggerClearHistory", resourceCulture);
            }
        }
        internal static string LogView_Operation {
            get {
                return ResourceManager.GetString("LogView_Operation", resourceCulture);
            }
        }
        internal static string MainView_CurrentBaseline {
            get {
                return ResourceManager.GetString("MainView_CurrentBaseline", resourceCulture);
            }
        }
        internal static string MainView_ErrorHandlingMessage1 {
            get {
                return ResourceManager.GetString("MainView_ErrorHandlingMessage1", resourceCulture);
            }
        }
        internal static string MainView_ErrorHandlingMessage2 {
            get {
                return ResourceManager.GetString("MainView_ErrorHandlingMessage2", resourceCulture);
            }
        }
        internal static string MainView_ErrorHandlingMessageHeader {
            get {
                return ResourceManager.GetString("MainView_ErrorHandlingMessageHeader", resourceCulture);
            }
        }
        internal static string MainView_NotInstalled {
            get {
                return ResourceManager.GetString("MainView_NotInstalled", resourceCulture);
            }
        }
        internal static string ManageConfig_InstallationFailedText {
            get {
                return ResourceManager.GetString("ManageConfig_InstallationFailedText", resourceCulture);
            }
        }
        internal static string ManageConfig_Progression_ErrorOccurred {
            get {
                return ResourceManager.GetString("ManageConfig_Progression_ErrorOccurred", resourceCulture);
            }
        }
        internal static string ManageConfiguration {
            get {
                return ResourceManager.GetString("ManageConfiguration", resourceCulture);
            }
        }
        internal static string MCM_Error {
            get {
                return ResourceManager.GetString("MCM_Error", resourceCulture);
            }
        }
        internal static string MCM_ErrorCaption {
            get {
                return ResourceManager.GetString("MCM_ErrorCaption", resourceCulture);
            }
        }
        internal static string Message_Abort {
            get {
                return ResourceManager.GetString("Message_Abort", resourceCulture);
            }
        }
        internal static string Message_AuthenticationMessage {
            get {
                return ResourceManager.GetString("Message_AuthenticationMessage", resourceCulture);
            }
        }
        internal static string Message_AuthenticationMessageHeader {
            get {
                return ResourceManager.GetString("Message_AuthenticationMessageHeader", resourceCulture);
            }
        }
        internal static string Message_Conflict {
            get {
                return ResourceManager.GetString("Message_Conflict", resourceCulture);
            }
        }
        internal static string Message_TestConnectionFail {
            get {
                return ResourceManager.GetString("Message_TestConnectionFail", resourceCulture);
            }
        }
        internal static string Message_TestConnectionSuccess {
            get {
                return ResourceManager.GetString("Message_TestConnectionSuccess", resourceCulture);
            }
        }
        internal static string Message_USBArrived {
            get {
                return ResourceManager.GetString("Message_USBArrived", resourceCulture);
            }
        }
        internal static string Message_USBRemoved {
            get {
                return ResourceManager.GetString("Message_USBRemoved", resourceCulture);
            }
        }
        internal static string Msg_Authorization {
            get {
                return ResourceManager.GetString("Msg_Authorization", resourceCulture);
            }
        }
        internal static string Msg_Authorization1 {
            get {
                return ResourceManager.GetString("Msg_Authorization1", resourceCulture);
            }
        }
        internal static string Msg_Authorization2 {
            get {
                return ResourceManager.GetString("Msg_Authorization2", resourceCulture);
            }
        }
        internal static System.Drawing.Icon Pass {
            get {
                object obj = ResourceManager.GetObject("Pass", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Bitmap Password_48 {
            get {
                object obj = ResourceManager.GetObject("Password_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ProgressionView__Cancel_Installation {
            get {
                return ResourceManager.GetString("ProgressionView__Cancel_Installation", resourceCulture);
            }
        }
        internal static string ProgressionView_Abort {
            get {
                return ResourceManager.GetString("ProgressionView_Abort", resourceCulture);
            }
        }
        internal static string ProgressionView_CancelText {
            get {
                return ResourceManager.GetString("ProgressionView_CancelText", resourceCulture);
            }
        }
        internal static string ProgressionView_CompleteInstallation {
            get {
                return ResourceManager.GetString("ProgressionView_CompleteInstallation", resourceCulture);
            }
        }
        internal static string ProgressionView_NorrazoUpdateManager {
            get {
                return ResourceManager.GetString("ProgressionView_NorrazoUpdateManager", resourceCulture);
            }
        }
        internal static string ProgressionView_DORLEREXUpdateManager {
            get {
                return ResourceManager.GetString("ProgressionView_DORLEREXUpdateManager", resourceCulture);
            }
        }
        internal static string ProgressionView_InstallationHeaderText {
            get {
                return ResourceManager.GetString("ProgressionView_InstallationHeaderText", resourceCulture);
            }
        }
        internal static string ProgressionView_Installationinprogress {
            get {
                return ResourceManager.GetString("ProgressionView_Installationinprogress", resourceCulture);
            }
        }
        internal static string ProgressionView_InstallationStatus {
            get {
                return ResourceManager.GetString("ProgressionView_InstallationStatus", resourceCulture);
            }
        }
        internal static string ProgressionView_Installing {
            get {
                return ResourceManager.GetString("ProgressionView_Installing", resourceCulture);
            }
        }
        internal static string ProgressionView_OperationCompleted {
            get {
                return ResourceManager.GetString("ProgressionView_OperationCompleted", resourceCulture);
            }
        }
        internal static string ProgressionView_Progression {
            get {
                return ResourceManager.GetString("ProgressionView_Progression", resourceCulture);
            }
        }
        internal static string ProgressionView_ProgressionText {
            get {
                return ResourceManager.GetString("ProgressionView_ProgressionText", resourceCulture);
            }
        }
        internal static string ProgressionView_ProgressionViewHeaderErrorText {
            get {
                return ResourceManager.GetString("ProgressionView_ProgressionViewHeaderErrorText", resourceCulture);
            }
        }
        internal static string ProgressionView_ProgressionViewHeaderText {
            get {
                return ResourceManager.GetString("ProgressionView_ProgressionViewHeaderText", resourceCulture);
            }
        }
        internal static string ProgressionView_ReadytoInstall {
            get {
                return ResourceManager.GetString("ProgressionView_ReadytoInstall", resourceCulture);
            }
        }
        internal static string ProgressionView_ReadyToUninstall {
            get {
                return ResourceManager.GetString("ProgressionView_ReadyToUninstall", resourceCulture);
            }
        }
        internal static string ProgressionView_Removed {
            get {
                return ResourceManager.GetString("ProgressionView_Removed", resourceCulture);
            }
        }
        internal static string ProgressionView_RemoveFailMessage {
            get {
                return ResourceManager.GetString("ProgressionView_RemoveFailMessage", resourceCulture);
            }
        }
        internal static string ProgressionView_RemoveMessage {
            get {
                return ResourceManager.GetString("ProgressionView_RemoveMessage", resourceCulture);
            }
        }
        internal static string ProgressionView_Status {
            get {
                return ResourceManager.GetString("ProgressionView_Status", resourceCulture);
            }
        }
        internal static string ProgressionView_SuccessMessage {
            get {
                return ResourceManager.GetString("ProgressionView_SuccessMessage", resourceCulture);
            }
        }
        internal static string ProgressionView_UnInstallationAbortedText {
            get {
                return ResourceManager.GetString("ProgressionView_UnInstallationAbortedText", resourceCulture);
            }
        }
        internal static string ProgressionView_UnInstallationAbortertedMessage {
            get {
                return ResourceManager.GetString("ProgressionView_UnInstallationAbortertedMessage", resourceCulture);
            }
        }
        internal static string ProgressionView_UnInstallationFailedText {
            get {
                return ResourceManager.GetString("ProgressionView_UnInstallationFailedText", resourceCulture);
            }
        }
        internal static string ProgressionView_UninstallationFailMessage {
            get {
                return ResourceManager.GetString("ProgressionView_UninstallationFailMessage", resourceCulture);
            }
        }
        internal static string ProgressionView_UnInstallationHeaderText {
            get {
                return ResourceManager.GetString("ProgressionView_UnInstallationHeaderText", resourceCulture);
            }
        }
        internal static string ProgressionView_UnInstalling {
            get {
                return ResourceManager.GetString("ProgressionView_UnInstalling", resourceCulture);
            }
        }
        internal static string ProgressionView_UnknownError {
            get {
                return ResourceManager.GetString("ProgressionView_UnknownError", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap RadioButtonNot_Selected {
            get {
                object obj = ResourceManager.GetObject("RadioButtonNot_Selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap RadioButtonSelected {
            get {
                object obj = ResourceManager.GetObject("RadioButtonSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ReleaseDate_NotAvailable {
            get {
                return ResourceManager.GetString("ReleaseDate_NotAvailable", resourceCulture);
            }
        }
        internal static string RemoteConnection {
            get {
                return ResourceManager.GetString("RemoteConnection", resourceCulture);
            }
        }
        internal static string Remove_CloseShellMsg1 {
            get {
                return ResourceManager.GetString("Remove_CloseShellMsg1", resourceCulture);
            }
        }
        internal static string RemoveProduct_Confirm {
            get {
                return ResourceManager.GetString("RemoveProduct_Confirm", resourceCulture);
            }
        }
        internal static string RemoveWizard_ProductRemovedStatus {
            get {
                return ResourceManager.GetString("RemoveWizard_ProductRemovedStatus", resourceCulture);
            }
        }
        internal static string RemoveWizard_RemovalWindowHeader {
            get {
                return ResourceManager.GetString("RemoveWizard_RemovalWindowHeader", resourceCulture);
            }
        }
        internal static string RemoveWizard_RemoveConfirmationMessage {
            get {
                return ResourceManager.GetString("RemoveWizard_RemoveConfirmationMessage", resourceCulture);
            }
        }
        internal static string RemoveWizard_RemoveConfirmationMessage2 {
            get {
                return ResourceManager.GetString("RemoveWizard_RemoveConfirmationMessage2", resourceCulture);
            }
        }
        internal static string RemoveWizard_RemoveConfirmationMessage3 {
            get {
                return ResourceManager.GetString("RemoveWizard_RemoveConfirmationMessage3", resourceCulture);
            }
        }
        internal static string RemoveWizard_RemoveProduct_Cancel_Uninstallation {
            get {
                return ResourceManager.GetString("RemoveWizard_RemoveProduct_Cancel_Uninstallation", resourceCulture);
            }
        }
        internal static string RemoveWizard_RemoveProgressionText {
            get {
                return ResourceManager.GetString("RemoveWizard_RemoveProgressionText", resourceCulture);
            }
        }
        internal static string RemoveWizard_SelectAll {
            get {
                return ResourceManager.GetString("RemoveWizard_SelectAll", resourceCulture);
            }
        }
        internal static string RemoveWizard_SelectProducttouninstall {
            get {
                return ResourceManager.GetString("RemoveWizard_SelectProducttouninstall", resourceCulture);
            }
        }
        internal static string RemoveWizard_Uninstallationinprogress {
            get {
                return ResourceManager.GetString("RemoveWizard_Uninstallationinprogress", resourceCulture);
            }
        }
        internal static string RemoveWizard_UnInstallationProgressionViewHeaderText {
            get {
                return ResourceManager.GetString("RemoveWizard_UnInstallationProgressionViewHeaderText", resourceCulture);
            }
        }
        internal static string RemoveWizard_UninstallButtonText {
            get {
                return ResourceManager.GetString("RemoveWizard_UninstallButtonText", resourceCulture);
            }
        }
        internal static string SelectionView_BaselinceChangeMsg1 {
            get {
                return ResourceManager.GetString("SelectionView_BaselinceChangeMsg1", resourceCulture);
            }
        }
        internal static string SelectionView_BaselinceChangeMsg2 {
            get {
                return ResourceManager.GetString("SelectionView_BaselinceChangeMsg2", resourceCulture);
            }
        }
        internal static string SelectionView_InstallationHistory {
            get {
                return ResourceManager.GetString("SelectionView_InstallationHistory", resourceCulture);
            }
        }
        internal static string SelectionView_Location {
            get {
                return ResourceManager.GetString("SelectionView_Location", resourceCulture);
            }
        }
        internal static string SelectionView_LocationGroupHeading {
            get {
                return ResourceManager.GetString("SelectionView_LocationGroupHeading", resourceCulture);
            }
        }
        internal static string SelectionView_ProperPath {
            get {
                return ResourceManager.GetString("SelectionView_ProperPath", resourceCulture);
            }
        }
        internal static string SelectionView_SelectProducttoinstall {
            get {
                return ResourceManager.GetString("SelectionView_SelectProducttoinstall", resourceCulture);
            }
        }
        internal static string SelectionView_SelectProductWizard {
            get {
                return ResourceManager.GetString("SelectionView_SelectProductWizard", resourceCulture);
            }
        }
        internal static string SelectionView_Settings {
            get {
                return ResourceManager.GetString("SelectionView_Settings", resourceCulture);
            }
        }
        internal static string SelectionView_SoftwareUpdate {
            get {
                return ResourceManager.GetString("SelectionView_SoftwareUpdate", resourceCulture);
            }
        }
        internal static string SelectionWindowDateHeader {
            get {
                return ResourceManager.GetString("SelectionWindowDateHeader", resourceCulture);
            }
        }
        internal static string ServiceMessage {
            get {
                return ResourceManager.GetString("ServiceMessage", resourceCulture);
            }
        }
        internal static string ServiceMessage1 {
            get {
                return ResourceManager.GetString("ServiceMessage1", resourceCulture);
            }
        }
        internal static string Settings_DisplayOption {
            get {
                return ResourceManager.GetString("Settings_DisplayOption", resourceCulture);
            }
        }
        internal static string Settings_HistoryButton {
            get {
                return ResourceManager.GetString("Settings_HistoryButton", resourceCulture);
            }
        }
        internal static string Settings_LblLocation {
            get {
                return ResourceManager.GetString("Settings_LblLocation", resourceCulture);
            }
        }
        internal static string Settings_Path {
            get {
                return ResourceManager.GetString("Settings_Path", resourceCulture);
            }
        }
        internal static string Settings_RecentCheck {
            get {
                return ResourceManager.GetString("Settings_RecentCheck", resourceCulture);
            }
        }
        internal static string SettingsView_NullPathMessage {
            get {
                return ResourceManager.GetString("SettingsView_NullPathMessage", resourceCulture);
            }
        }
        internal static string SettingView_ProperPath {
            get {
                return ResourceManager.GetString("SettingView_ProperPath", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap software_update_icon_64x64 {
            get {
                object obj = ResourceManager.GetObject("software_update_icon_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string SplashView_ActiveApplication {
            get {
                return ResourceManager.GetString("SplashView_ActiveApplication", resourceCulture);
            }
        }
        internal static string SplashView_Completed {
            get {
                return ResourceManager.GetString("SplashView_Completed", resourceCulture);
            }
        }
        internal static string SplashView_DemoModeConnection {
            get {
                return ResourceManager.GetString("SplashView_DemoModeConnection", resourceCulture);
            }
        }
        internal static string SplashView_Help {
            get {
                return ResourceManager.GetString("SplashView_Help", resourceCulture);
            }
        }
        internal static string SplashView_ImageProductException {
            get {
                return ResourceManager.GetString("SplashView_ImageProductException", resourceCulture);
            }
        }
        internal static string SplashView_Initializing {
            get {
                return ResourceManager.GetString("SplashView_Initializing", resourceCulture);
            }
        }
        internal static string SplashView_Messages {
            get {
                return ResourceManager.GetString("SplashView_Messages", resourceCulture);
            }
        }
        internal static string SplashView_Progress {
            get {
                return ResourceManager.GetString("SplashView_Progress", resourceCulture);
            }
        }
        internal static string SuiInitialization {
            get {
                return ResourceManager.GetString("SuiInitialization", resourceCulture);
            }
        }
        internal static string SuiInitializationInProgres {
            get {
                return ResourceManager.GetString("SuiInitializationInProgres", resourceCulture);
            }
        }
        internal static string SuiStartup {
            get {
                return ResourceManager.GetString("SuiStartup", resourceCulture);
            }
        }
        internal static System.Drawing.Icon System_Windows_Forms_IconInError {
            get {
                object obj = ResourceManager.GetObject("System_Windows_Forms_IconInError", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Bitmap System_Windows_Forms_ImageInError {
            get {
                object obj = ResourceManager.GetObject("System_Windows_Forms_ImageInError", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string SysUpgradeHeader {
            get {
                return ResourceManager.GetString("SysUpgradeHeader", resourceCulture);
            }
        }
        internal static string SysUpgradeMsg1 {
            get {
                return ResourceManager.GetString("SysUpgradeMsg1", resourceCulture);
            }
        }
        internal static string SysUpgradeMsg2 {
            get {
                return ResourceManager.GetString("SysUpgradeMsg2", resourceCulture);
            }
        }
        internal static string SysUpgradeMsg3 {
            get {
                return ResourceManager.GetString("SysUpgradeMsg3", resourceCulture);
            }
        }
        internal static string SysUpgradeMsg4 {
            get {
                return ResourceManager.GetString("SysUpgradeMsg4", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap ToolBarButton_Disabled {
            get {
                object obj = ResourceManager.GetObject("ToolBarButton_Disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ToolBarButton_Hover {
            get {
                object obj = ResourceManager.GetObject("ToolBarButton_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ToolBarButton_Normal {
            get {
                object obj = ResourceManager.GetObject("ToolBarButton_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ToolBarButton_Pressed {
            get {
                object obj = ResourceManager.GetObject("ToolBarButton_Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string UMService_ServiceErrorMessage {
            get {
                return ResourceManager.GetString("UMService_ServiceErrorMessage", resourceCulture);
            }
        }
        internal static string UMService_ServiceErrorMessageHeader {
            get {
                return ResourceManager.GetString("UMService_ServiceErrorMessageHeader", resourceCulture);
            }
        }
        internal static string UnExpectedError {
            get {
                return ResourceManager.GetString("UnExpectedError", resourceCulture);
            }
        }
        internal static string UnExpectedError1 {
            get {
                return ResourceManager.GetString("UnExpectedError1", resourceCulture);
            }
        }
        internal static System.Drawing.Icon UpdateAvailable {
            get {
                object obj = ResourceManager.GetObject("UpdateAvailable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Icon UpdateIcon {
            get {
                object obj = ResourceManager.GetObject("UpdateIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Icon UpdateManager {
            get {
                object obj = ResourceManager.GetObject("UpdateManager", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static string UpdateWizard_UpdateWizard {
            get {
                return ResourceManager.GetString("UpdateWizard_UpdateWizard", resourceCulture);
            }
        }
        internal static string WaitMes {
            get {
                return ResourceManager.GetString("WaitMes", resourceCulture);
            }
        }
        internal static string Website {
            get {
                return ResourceManager.GetString("Website", resourceCulture);
            }
        }
    }
}
