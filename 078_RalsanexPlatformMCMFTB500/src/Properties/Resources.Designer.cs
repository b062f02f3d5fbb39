namespace Ralsanex.Platform.MCM.FTB500.Properties {
    using System;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Platform.MCM.FTB500.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string About_Copyright {
            get {
                return ResourceManager.GetString("About_Copyright", resourceCulture);
            }
        }

        internal static string About_MaintenanceContractManager {
            get {
                return ResourceManager.GetString("About_MaintenanceContractManager", resourceCulture);
            }
        }

        internal static string About_ProductName {
            get {
                return ResourceManager.GetString("About_ProductName", resourceCulture);
            }
        }

        internal static string About_RightsReserved {
            get {
                return ResourceManager.GetString("About_RightsReserved", resourceCulture);
            }
        }

        internal static string About_Version {
            get {
                return ResourceManager.GetString("About_Version", resourceCulture);
            }
        }

        internal static string ActivationViewHeader {
            get {
                return ResourceManager.GetString("ActivationViewHeader", resourceCulture);
            }
        }

        internal static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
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

        internal static string Button_Open {
            get {
                return ResourceManager.GetString("Button_Open", resourceCulture);
            }
        }

        internal static string ConfirmationView_ErrorMessage {
            get {
                return ResourceManager.GetString("ConfirmationView_ErrorMessage", resourceCulture);
            }
        }

        internal static string ExpiresOn {
            get {
                return ResourceManager.GetString("ExpiresOn", resourceCulture);
            }
        }

        internal static string ExpiryDate {
            get {
                return ResourceManager.GetString("ExpiryDate", resourceCulture);
            }
        }

        internal static string ExpiryDateType {
            get {
                return ResourceManager.GetString("ExpiryDateType", resourceCulture);
            }
        }

        internal static string FileError {
            get {
                return ResourceManager.GetString("FileError", resourceCulture);
            }
        }

        internal static string FileErrorMessage {
            get {
                return ResourceManager.GetString("FileErrorMessage", resourceCulture);
            }
        }

        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }

        internal static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }

        internal static string MainView_Button {
            get {
                return ResourceManager.GetString("MainView_Button", resourceCulture);
            }
        }

        internal static string MainView_Button1 {
            get {
                return ResourceManager.GetString("MainView_Button1", resourceCulture);
            }
        }

        internal static string MainView_Norrazoheader {
            get {
                return ResourceManager.GetString("MainView_Norrazoheader", resourceCulture);
            }
        }

        internal static string MainView_header {
            get {
                return ResourceManager.GetString("MainView_header", resourceCulture);
            }
        }

        internal static string Mainview_waitMessage {
            get {
                return ResourceManager.GetString("Mainview_waitMessage", resourceCulture);
            }
        }

        internal static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }

        internal static string ModuleId {
            get {
                return ResourceManager.GetString("ModuleId", resourceCulture);
            }
        }

        internal static string ModuleSeriolNum {
            get {
                return ResourceManager.GetString("ModuleSeriolNum", resourceCulture);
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

        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        internal static string PasswordText {
            get {
                return ResourceManager.GetString("PasswordText", resourceCulture);
            }
        }

        internal static string PlatformInformation {
            get {
                return ResourceManager.GetString("PlatformInformation", resourceCulture);
            }
        }

        internal static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }

        internal static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }

        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        internal static string UnableToOpenURL {
            get {
                return ResourceManager.GetString("UnableToOpenURL", resourceCulture);
            }
        }

        internal static string UpgradeInformation {
            get {
                return ResourceManager.GetString("UpgradeInformation", resourceCulture);
            }
        }

        internal static string WaitMessage2 {
            get {
                return ResourceManager.GetString("WaitMessage2", resourceCulture);
            }
        }

        internal static string Website {
            get {
                return ResourceManager.GetString("Website", resourceCulture);
            }
        }

        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        internal static string lblNoContract {
            get {
                return ResourceManager.GetString("lblNoContract", resourceCulture);
            }
        }

        internal static string lbl_Login {
            get {
                return ResourceManager.GetString("lbl_Login", resourceCulture);
            }
        }

        internal static string lbl_refer {
            get {
                return ResourceManager.GetString("lbl_refer", resourceCulture);
            }
        }

        internal static string or {
            get {
                return ResourceManager.GetString("or", resourceCulture);
            }
        }

        internal static string rbtn_Option1 {
            get {
                return ResourceManager.GetString("rbtn_Option1", resourceCulture);
            }
        }

        internal static string rbtn_Option2 {
            get {
                return ResourceManager.GetString("rbtn_Option2", resourceCulture);
            }
        }

        internal static string rbtn_Option3 {
            get {
                return ResourceManager.GetString("rbtn_Option3", resourceCulture);
            }
        }

        internal static string unitUpgradeLabel_SPSN {
            get {
                return ResourceManager.GetString("unitUpgradeLabel_SPSN", resourceCulture);
            }
        }

        internal static string unitUpgradeLabel_Type {
            get {
                return ResourceManager.GetString("unitUpgradeLabel_Type", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ToolBarButton_Disabled {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ToolBarButton_Disabled", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ToolBarButton_Hover {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ToolBarButton_Hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ToolBarButton_Normal {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ToolBarButton_Normal", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ToolBarButton_Pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ToolBarButton_Pressed", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap DorlerexLogo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DorlerexLogo", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon MCM {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("MCM", resourceCulture)));
            }
        }
    }
}
