namespace Ralsanex.Protocol.Design.Presentation
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [StringTableAttribute("ReportGeneration")]
    public class LanguageReportGeneration {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageReportGeneration() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.Design.UI.Report.Language.LanguageReportGeneration", typeof(LanguageReportGeneration).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse....
        /// </summary>
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Errors.
        /// </summary>
        public static string Design_AlarmErrors {
            get {
                return ResourceManager.GetString("Design.AlarmErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Design_Common_Error {
            get {
                return ResourceManager.GetString("Design.Common.Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File cannot be opened!.
        /// </summary>
        public static string Design_Presentation_ErrorMessage_OpenReport {
            get {
                return ResourceManager.GetString("Design.Presentation.ErrorMessage.OpenReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Report.
        /// </summary>
        public static string Design_Presentation_ErrorMessage_OpenReporTitle {
            get {
                return ResourceManager.GetString("Design.Presentation.ErrorMessage.OpenReporTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All files (*.*)|*.*.
        /// </summary>
        public static string Design_Presentation_OpenFileDialog_AllFilterOptions {
            get {
                return ResourceManager.GetString("Design.Presentation.OpenFileDialog.AllFilterOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error saving file!.
        /// </summary>
        public static string Message_ErrorSavingFile {
            get {
                return ResourceManager.GetString("Message.ErrorSavingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .csv.
        /// </summary>
        public static string ReportGeneration_FileExtension_csv {
            get {
                return ResourceManager.GetString("ReportGeneration.FileExtension.csv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .html.
        /// </summary>
        public static string ReportGeneration_FileExtension_html {
            get {
                return ResourceManager.GetString("ReportGeneration.FileExtension.html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .pdf.
        /// </summary>
        public static string ReportGeneration_FileExtension_pdf {
            get {
                return ResourceManager.GetString("ReportGeneration.FileExtension.pdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .txt.
        /// </summary>
        public static string ReportGeneration_FileExtension_txt {
            get {
                return ResourceManager.GetString("ReportGeneration.FileExtension.txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image File(s).
        /// </summary>
        public static string ReportGeneration_FileType_Image {
            get {
                return ResourceManager.GetString("ReportGeneration.FileType.Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report(s) File(s).
        /// </summary>
        public static string ReportGeneration_FileType_Report {
            get {
                return ResourceManager.GetString("ReportGeneration.FileType.Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format:.
        /// </summary>
        public static string ReportGeneration_Format {
            get {
                return ResourceManager.GetString("ReportGeneration.Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_Comment {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contractor.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_Contractor {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.Contractor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_Customer {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header.Title.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_HeaderTitle {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.HeaderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job &amp;Id.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_JobId {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.JobId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo File Name.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_LogoFileName {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.LogoFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_OperatorName {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.OperatorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string ReportGeneration_InputDialog_EditLabel_ReportTitle {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.EditLabel.ReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File already exists.
        /// </summary>
        public static string ReportGeneration_InputDialog_ErrorMessage_FileAlreadyExists {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.ErrorMessage.FileAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of names exists.
        /// </summary>
        public static string ReportGeneration_InputDialog_ErrorMessage_FileExists {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.ErrorMessage.FileExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note that the .*JPEG file must be 164x81 pixels in dimensions, or it can be a .PNG file between 50 and 164 pixels in width and between 20 and 81 pixels in height..
        /// </summary>
        public static string ReportGeneration_InputDialog_Help {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other than the first name, each name is to be followed by a name slash  (/) like in: (First Name / Second Name / Third Name).
        /// </summary>
        public static string ReportGeneration_InputDialog_Info_MsgProduct {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Info.MsgProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_Comment {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contractor.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_Contractor {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.Contractor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_Customer {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header Title.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_HeaderTitle {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.HeaderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job Id.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_JobId {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.JobId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo File Name.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_LogoFileName {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.LogoFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_OperatorName {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.OperatorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string ReportGeneration_InputDialog_Title_ReportTitle {
            get {
                return ResourceManager.GetString("ReportGeneration.InputDialog.Title.ReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string ReportGeneration_Open {
            get {
                return ResourceManager.GetString("ReportGeneration.Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your report is locked for editing. Please select Save or Save As to create a new file..
        /// </summary>
        public static string ReportGeneration_OpenFile_Message {
            get {
                return ResourceManager.GetString("ReportGeneration.OpenFile.Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string ReportGeneration_OpenFileDialog {
            get {
                return ResourceManager.GetString("ReportGeneration.OpenFileDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo File Name.
        /// </summary>
        public static string ReportGeneration_PopupOpenSave_LogoFileName {
            get {
                return ResourceManager.GetString("ReportGeneration.PopupOpenSave.LogoFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predefined selections....
        /// </summary>
        public static string ReportGeneration_PredefinedSelections {
            get {
                return ResourceManager.GetString("ReportGeneration.PredefinedSelections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Report.
        /// </summary>
        public static string ReportGeneration_Presentation_Generate {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Generate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, Do not generate the report. It will be hidden again from be displayed..
        /// </summary>
        public static string ReportGeneration_Presentation_Message_DontGenerateAndHideReminder {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.DontGenerateAndHideReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes Generate the report, it will be hidden from being displayed in the Pass/Fail page..
        /// </summary>
        public static string ReportGeneration_Presentation_Message_GenerateAndHideReminder {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.GenerateAndHideReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, Generate the report.
        /// </summary>
        public static string ReportGeneration_Presentation_Message_GenerateCompletedTest {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.GenerateCompletedTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No USB key has been detected!.
        /// </summary>
        public static string ReportGeneration_Presentation_Message_NoUSBKeyhasBeenDetected {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.NoUSBKeyhasBeenDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert a USB key into the tester to save the report onto the internal flash..
        /// </summary>
        public static string ReportGeneration_Presentation_Message_NoUSBKeyhasBeenDetectedMessage {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.NoUSBKeyhasBeenDetectedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report formatting in progress, please wait....
        /// </summary>
        public static string ReportGeneration_Presentation_Message_ReportFormatingInProgress {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.ReportFormatingInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report generation in progress, please wait....
        /// </summary>
        public static string ReportGeneration_Presentation_Message_ReportGenerationInProgress {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.ReportGenerationInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Report.
        /// </summary>
        public static string ReportGeneration_Presentation_Message_Title_GenerateReport {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.Title.GenerateReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Report from Internal flash.
        /// </summary>
        public static string ReportGeneration_Presentation_Message_Title_OpenReportFromInternalFlash {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.Title.OpenReportFromInternalFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report generation progress.
        /// </summary>
        public static string ReportGeneration_Presentation_Message_Title_ReportGenerationProgress {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.Title.ReportGenerationProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Report on Internal flash.
        /// </summary>
        public static string ReportGeneration_Presentation_Message_Title_SaveReportOnInternalFlash {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.Message.Title.SaveReportOnInternalFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal flash.
        /// </summary>
        public static string ReportGeneration_Presentation_SaveMedia_InternalFlash {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.SaveMedia.InternalFlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removable disk.
        /// </summary>
        public static string ReportGeneration_Presentation_SaveMedia_RemovableDisk {
            get {
                return ResourceManager.GetString("ReportGeneration.Presentation.SaveMedia.RemovableDisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The section did not generate due to an error. See the Run Log for more details.
        /// </summary>
        public static string ReportGeneration_Report_Error_SectionNotGenerated {
            get {
                return ResourceManager.GetString("ReportGeneration.Report.Error.SectionNotGenerated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Generation.
        /// </summary>
        public static string ReportGeneration_Report_Title_NextGeneration {
            get {
                return ResourceManager.GetString("ReportGeneration.Report.Title.NextGeneration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Others.
        /// </summary>
        public static string ReportGeneration_Report_Title_Others {
            get {
                return ResourceManager.GetString("ReportGeneration.Report.Title.Others", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physical.
        /// </summary>
        public static string ReportGeneration_Report_Title_Physical {
            get {
                return ResourceManager.GetString("ReportGeneration.Report.Title.Physical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Report content....
        /// </summary>
        public static string ReportGeneration_ReportContent {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report File.
        /// </summary>
        public static string ReportGeneration_ReportFile {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report File Name:.
        /// </summary>
        public static string ReportGeneration_ReportFileName {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Format.
        /// </summary>
        public static string ReportGeneration_ReportFormat {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deselect All.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_DeselectAll {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.DeselectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_FileName {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate&apos;s Settings.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_GeneratingSettings {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.GeneratingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file cannot be viewed because the print the report option was not selected..
        /// </summary>
        public static string ReportGeneration_ReportGenerator_GeneratingSettings_CannotViewFile {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.GeneratingSettings.CannotViewFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Format:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_GeneratingSettings_ReportFormat {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.GeneratingSettings.ReportFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Report After Generation.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_GeneratingSettings_ViewReportAfterGeneration {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.GeneratingSettings.ViewReportAfterGeneration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Summary.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_Information {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job Information.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_JobInformation {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.JobInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Circuit ID:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_JobInformation_CircuitID {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.JobInformation.CircuitID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_JobInformation_Comment {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.JobInformation.Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contractor:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_JobInformation_Contractor {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.JobInformation.Contractor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_JobInformation_Customer {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.JobInformation.Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job ID:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_JobInformation_JobId {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.JobInformation.JobId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_JobInformation_OperatorName {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.JobInformation.OperatorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logo.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_Logo {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.Logo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report....
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportbuttonDisplayString {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportbuttonDisplayString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Date:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportDate {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Settings.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logger in Report:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_LoggerinReport {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.LoggerinReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Header.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_ReportHeader {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.ReportHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report prompt result, when the test result is failed or unspecified:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_ReportPrompt {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.ReportPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Media:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_ReportSaveMedia {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.ReportSaveMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_ReportTitle {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.ReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Media.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_SaveMedia {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.SaveMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Logo:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_SelectedLogo {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.SelectedLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adobe Acrobat (*.pdf).
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_Type_PDF {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.Type.PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Document (*.txt).
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_Type_Text {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.Type.Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Information:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_UserInformation {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.UserInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Report:.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportSettings_ViewReport {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportSettings.ViewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compact Report.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportType_CompactReport {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportType.CompactReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Report.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_ReportType_FullReport {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.ReportType.FullReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Save....
        /// </summary>
        public static string ReportGeneration_ReportGenerator_Save {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sections.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_Sections {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.Sections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select All.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_SelectAll {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A; Not Applicable.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_TableUnapplicable {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.TableUnapplicable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error saving file!.
        /// </summary>
        public static string ReportGeneration_ReportGenerator_Warning_ErrorSavingFile {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportGenerator.Warning.ErrorSavingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Name.
        /// </summary>
        public static string ReportGeneration_ReportName {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Media.
        /// </summary>
        public static string ReportGeneration_ReportOpen_Media {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportOpen.Media", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Report.
        /// </summary>
        public static string ReportGeneration_ReportOpen_ViewReport {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportOpen.ViewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Generation.
        /// </summary>
        public static string ReportGeneration_ReportPopUpName {
            get {
                return ResourceManager.GetString("ReportGeneration.ReportPopUpName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Restore Default.
        /// </summary>
        public static string ReportGeneration_RestoreDefault {
            get {
                return ResourceManager.GetString("ReportGeneration.RestoreDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generating your report, please wait...
        ///
        ///Depending on the report size, this may take up to several minutes..
        /// </summary>
        public static string ReportGeneration_SavingFile_Message {
            get {
                return ResourceManager.GetString("ReportGeneration.SavingFile.Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Generation.
        /// </summary>
        public static string ReportGeneration_Title {
            get {
                return ResourceManager.GetString("ReportGeneration.Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Report after Generation.
        /// </summary>
        public static string ReportGeneration_ViewReportAfterGeneration {
            get {
                return ResourceManager.GetString("ReportGeneration.ViewReportAfterGeneration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart Mode Report.
        /// </summary>
        public static string ReportTemplates_SmartModeReport {
            get {
                return ResourceManager.GetString("ReportTemplates.SmartModeReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary Report.
        /// </summary>
        public static string ReportTemplates_SummaryReport {
            get {
                return ResourceManager.GetString("ReportTemplates.SummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Report.
        /// </summary>
        public static string ReportTemplates_TestReport {
            get {
                return ResourceManager.GetString("ReportTemplates.TestReport", resourceCulture);
            }
        }
        
        public static readonly string ID = "ReportGeneration";
    }
}
