namespace USBDataMover.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("USBDataMover.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string About_OK {
            get {
                return ResourceManager.GetString("About_OK", resourceCulture);
            }
        }
        
        internal static string About_USBDataMover {
            get {
                return ResourceManager.GetString("About_USBDataMover", resourceCulture);
            }
        }
        
        internal static string AboutAddress1 {
            get {
                return ResourceManager.GetString("AboutAddress1", resourceCulture);
            }
        }

        internal static string AboutAddress2 {
            get {
                return ResourceManager.GetString("AboutAddress2", resourceCulture);
            }
        }
        
        internal static string AboutCompanyName {
            get {
                return ResourceManager.GetString("AboutCompanyName", resourceCulture);
            }
        }
        
        internal static string AboutCompanyShortname {
            get {
                return ResourceManager.GetString("AboutCompanyShortname", resourceCulture);
            }
        }
        
        internal static string AboutCountry {
            get {
                return ResourceManager.GetString("AboutCountry", resourceCulture);
            }
        }
        
        internal static string AboutEmailSupport {
            get {
                return ResourceManager.GetString("AboutEmailSupport", resourceCulture);
            }
        }

        internal static string AboutWebSupport {
            get {
                return ResourceManager.GetString("AboutWebSupport", resourceCulture);
            }
        }
        
        internal static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        internal static string Button_AddFolder {
            get {
                return ResourceManager.GetString("Button_AddFolder", resourceCulture);
            }
        }
        
        internal static string Button_Close {
            get {
                return ResourceManager.GetString("Button_Close", resourceCulture);
            }
        }
        
        internal static string Button_Copy {
            get {
                return ResourceManager.GetString("Button_Copy", resourceCulture);
            }
        }
        
        internal static string Button_Move {
            get {
                return ResourceManager.GetString("Button_Move", resourceCulture);
            }
        }
        
        internal static string Button_RemoveFolder {
            get {
                return ResourceManager.GetString("Button_RemoveFolder", resourceCulture);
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
        
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        internal static string Copying {
            get {
                return ResourceManager.GetString("Copying", resourceCulture);
            }
        }
        
        internal static string DestinationMedia {
            get {
                return ResourceManager.GetString("DestinationMedia", resourceCulture);
            }
        }
        
        internal static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DORLEREX_Logo {
            get {
                object obj = ResourceManager.GetObject("DORLEREX_Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FileReplaceDialogTitle {
            get {
                return ResourceManager.GetString("FileReplaceDialogTitle", resourceCulture);
            }
        }
        
        internal static string Folders {
            get {
                return ResourceManager.GetString("Folders", resourceCulture);
            }
        }
        
        internal static string Label_Copying {
            get {
                return ResourceManager.GetString("Label_Copying", resourceCulture);
            }
        }
        
        internal static string Label_Deleting {
            get {
                return ResourceManager.GetString("Label_Deleting", resourceCulture);
            }
        }
        
        internal static string Label_Moving {
            get {
                return ResourceManager.GetString("Label_Moving", resourceCulture);
            }
        }
        
        internal static string Label_Remaining {
            get {
                return ResourceManager.GetString("Label_Remaining", resourceCulture);
            }
        }
        
        internal static string MailToError {
            get {
                return ResourceManager.GetString("MailToError", resourceCulture);
            }
        }
        
        internal static string MENU_Copy {
            get {
                return ResourceManager.GetString("MENU_Copy", resourceCulture);
            }
        }
        
        internal static string MENU_FILE {
            get {
                return ResourceManager.GetString("MENU_FILE", resourceCulture);
            }
        }
        
        internal static string MENU_Move {
            get {
                return ResourceManager.GetString("MENU_Move", resourceCulture);
            }
        }
        
        internal static string Message_Access {
            get {
                return ResourceManager.GetString("Message_Access", resourceCulture);
            }
        }
        
        internal static string Message_Caption {
            get {
                return ResourceManager.GetString("Message_Caption", resourceCulture);
            }
        }
        
        internal static string Message_CopyAccessDenid {
            get {
                return ResourceManager.GetString("Message_CopyAccessDenid", resourceCulture);
            }
        }
        
        internal static string Message_CouldNotFind {
            get {
                return ResourceManager.GetString("Message_CouldNotFind", resourceCulture);
            }
        }
        
        internal static string Message_inpage {
            get {
                return ResourceManager.GetString("Message_inpage", resourceCulture);
            }
        }
        
        internal static string Message_LowDiskSpace {
            get {
                return ResourceManager.GetString("Message_LowDiskSpace", resourceCulture);
            }
        }
        
        internal static string Message_MediaRemoved {
            get {
                return ResourceManager.GetString("Message_MediaRemoved", resourceCulture);
            }
        }
        
        internal static string Message_MoveAccessDenid {
            get {
                return ResourceManager.GetString("Message_MoveAccessDenid", resourceCulture);
            }
        }
        
        internal static string Message_NoNetworkDevice {
            get {
                return ResourceManager.GetString("Message_NoNetworkDevice", resourceCulture);
            }
        }
        
        internal static string Message_Thread {
            get {
                return ResourceManager.GetString("Message_Thread", resourceCulture);
            }
        }
        
        internal static string Message_Volume {
            get {
                return ResourceManager.GetString("Message_Volume", resourceCulture);
            }
        }
        
        internal static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }
        
        internal static string Moving {
            get {
                return ResourceManager.GetString("Moving", resourceCulture);
            }
        }
        
        internal static string NoEmailClient {
            get {
                return ResourceManager.GetString("NoEmailClient", resourceCulture);
            }
        }
        
        internal static string NoSpaceOnDestination_Caption {
            get {
                return ResourceManager.GetString("NoSpaceOnDestination_Caption", resourceCulture);
            }
        }
        
        internal static string NoSpaceOnDestination_Text {
            get {
                return ResourceManager.GetString("NoSpaceOnDestination_Text", resourceCulture);
            }
        }
        
        internal static string SharedDocuments {
            get {
                return ResourceManager.GetString("SharedDocuments", resourceCulture);
            }
        }
        
        internal static string SourceFolder {
            get {
                return ResourceManager.GetString("SourceFolder", resourceCulture);
            }
        }
        
        internal static string TOOL_PREFERENCES {
            get {
                return ResourceManager.GetString("TOOL_PREFERENCES", resourceCulture);
            }
        }
        
        internal static string USBDataMover {
            get {
                return ResourceManager.GetString("USBDataMover", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon USBFlashCard {
            get {
                object obj = ResourceManager.GetObject("USBFlashCard", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string UserPreferences {
            get {
                return ResourceManager.GetString("UserPreferences", resourceCulture);
            }
        }
        
        internal static string UserPreferences2 {
            get {
                return ResourceManager.GetString("UserPreferences2", resourceCulture);
            }
        }
        
        internal static string ValidateFreeSpace {
            get {
                return ResourceManager.GetString("ValidateFreeSpace", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string Wait_InitializeMessage {
            get {
                return ResourceManager.GetString("Wait_InitializeMessage", resourceCulture);
            }
        }
        
        internal static string Wait_UpdatingUserPreferenceList {
            get {
                return ResourceManager.GetString("Wait_UpdatingUserPreferenceList", resourceCulture);
            }
        }
        
        internal static string WebError {
            get {
                return ResourceManager.GetString("WebError", resourceCulture);
            }
        }
    }
}
