namespace Ralsanex.Protocol.Application.Framework.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LanguageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.Application.Framework.Properties.LanguageResources", typeof(LanguageResources).Assembly);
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
        
        public static string Alarms {
            get {
                return ResourceManager.GetString("Alarms", resourceCulture);
            }
        }
        
        public static string AskToDeleteFiles {
            get {
                return ResourceManager.GetString("AskToDeleteFiles", resourceCulture);
            }
        }
        
        public static string AskToOverwriteFile {
            get {
                return ResourceManager.GetString("AskToOverwriteFile", resourceCulture);
            }
        }
        
        public static string AskToOverwriteFiles {
            get {
                return ResourceManager.GetString("AskToOverwriteFiles", resourceCulture);
            }
        }
        
        public static string CannotCopyFileTitle {
            get {
                return ResourceManager.GetString("CannotCopyFileTitle", resourceCulture);
            }
        }
        
        public static string CannotCopyReadOnlyFile {
            get {
                return ResourceManager.GetString("CannotCopyReadOnlyFile", resourceCulture);
            }
        }
        
        public static string CannotDeleteFileTitle {
            get {
                return ResourceManager.GetString("CannotDeleteFileTitle", resourceCulture);
            }
        }
        
        public static string CannotDeleteReadOnlyFile {
            get {
                return ResourceManager.GetString("CannotDeleteReadOnlyFile", resourceCulture);
            }
        }
        
        public static string CannotSaveFileTitle {
            get {
                return ResourceManager.GetString("CannotSaveFileTitle", resourceCulture);
            }
        }
        
        public static string CannotSaveReadOnlyFile {
            get {
                return ResourceManager.GetString("CannotSaveReadOnlyFile", resourceCulture);
            }
        }
        
        public static string CannotViewReport {
            get {
                return ResourceManager.GetString("CannotViewReport", resourceCulture);
            }
        }
        
        public static string CannotViewReportTitle {
            get {
                return ResourceManager.GetString("CannotViewReportTitle", resourceCulture);
            }
        }
        
        public static string CircuitID {
            get {
                return ResourceManager.GetString("CircuitID", resourceCulture);
            }
        }
        
        public static string CollectingData {
            get {
                return ResourceManager.GetString("CollectingData", resourceCulture);
            }
        }
        
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }
        
        public static string Config {
            get {
                return ResourceManager.GetString("Config", resourceCulture);
            }
        }
        
        public static string ConfigSlashSave {
            get {
                return ResourceManager.GetString("ConfigSlashSave", resourceCulture);
            }
        }
        
        public static string ContractorName {
            get {
                return ResourceManager.GetString("ContractorName", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string CopyingConfiguration {
            get {
                return ResourceManager.GetString("CopyingConfiguration", resourceCulture);
            }
        }
        
        public static string CopyingImage {
            get {
                return ResourceManager.GetString("CopyingImage", resourceCulture);
            }
        }
        
        public static string CopyingReport {
            get {
                return ResourceManager.GetString("CopyingReport", resourceCulture);
            }
        }
        
        public static string CopyOperationFailed {
            get {
                return ResourceManager.GetString("CopyOperationFailed", resourceCulture);
            }
        }
        
        public static string CopySuccessful {
            get {
                return ResourceManager.GetString("CopySuccessful", resourceCulture);
            }
        }
        
        public static string CopySuccessfulTitle {
            get {
                return ResourceManager.GetString("CopySuccessfulTitle", resourceCulture);
            }
        }
        
        public static string CopyTo {
            get {
                return ResourceManager.GetString("CopyTo", resourceCulture);
            }
        }
        
        public static string CustomerName {
            get {
                return ResourceManager.GetString("CustomerName", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteFileFailed {
            get {
                return ResourceManager.GetString("DeleteFileFailed", resourceCulture);
            }
        }
        
        public static string DeleteFilesTitle {
            get {
                return ResourceManager.GetString("DeleteFilesTitle", resourceCulture);
            }
        }
        
        public static string DeletingConfiguration {
            get {
                return ResourceManager.GetString("DeletingConfiguration", resourceCulture);
            }
        }
        
        public static string DeletingImage {
            get {
                return ResourceManager.GetString("DeletingImage", resourceCulture);
            }
        }
        
        public static string DeletingReport {
            get {
                return ResourceManager.GetString("DeletingReport", resourceCulture);
            }
        }
        
        public static string EnterCircuitIdMsg {
            get {
                return ResourceManager.GetString("EnterCircuitIdMsg", resourceCulture);
            }
        }
        
        public static string EnterCommentMsg {
            get {
                return ResourceManager.GetString("EnterCommentMsg", resourceCulture);
            }
        }
        
        public static string EnterContractorNameMsg {
            get {
                return ResourceManager.GetString("EnterContractorNameMsg", resourceCulture);
            }
        }
        
        public static string EnterCustomerNameMsg {
            get {
                return ResourceManager.GetString("EnterCustomerNameMsg", resourceCulture);
            }
        }
        
        public static string EnterFileNameMsg {
            get {
                return ResourceManager.GetString("EnterFileNameMsg", resourceCulture);
            }
        }
        
        public static string EnterJobIdMsg {
            get {
                return ResourceManager.GetString("EnterJobIdMsg", resourceCulture);
            }
        }
        
        public static string EnterOperatorNameMsg {
            get {
                return ResourceManager.GetString("EnterOperatorNameMsg", resourceCulture);
            }
        }
        
        public static string EnterReportHeaderMsg {
            get {
                return ResourceManager.GetString("EnterReportHeaderMsg", resourceCulture);
            }
        }
        
        public static string EnterReportTitleMsg {
            get {
                return ResourceManager.GetString("EnterReportTitleMsg", resourceCulture);
            }
        }
        
        public static string ErrorOccurredTitle {
            get {
                return ResourceManager.GetString("ErrorOccurredTitle", resourceCulture);
            }
        }
        
        public static string Errors {
            get {
                return ResourceManager.GetString("Errors", resourceCulture);
            }
        }
        
        public static string ErrorWhileGettingFile {
            get {
                return ResourceManager.GetString("ErrorWhileGettingFile", resourceCulture);
            }
        }
        
        public static string FactoryDefault {
            get {
                return ResourceManager.GetString("FactoryDefault", resourceCulture);
            }
        }
        
        public static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        public static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        public static string FileType {
            get {
                return ResourceManager.GetString("FileType", resourceCulture);
            }
        }
        
        public static string Format {
            get {
                return ResourceManager.GetString("Format", resourceCulture);
            }
        }
        
        public static string FunctionsPageFolderItemDisplayText {
            get {
                return ResourceManager.GetString("FunctionsPageFolderItemDisplayText", resourceCulture);
            }
        }
        
        public static string GenerateReport {
            get {
                return ResourceManager.GetString("GenerateReport", resourceCulture);
            }
        }
        
        public static string GenerateReportPopupTitle {
            get {
                return ResourceManager.GetString("GenerateReportPopupTitle", resourceCulture);
            }
        }
        
        public static string HTML {
            get {
                return ResourceManager.GetString("HTML", resourceCulture);
            }
        }
        
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        public static string ImportAndExport {
            get {
                return ResourceManager.GetString("ImportAndExport", resourceCulture);
            }
        }
        
        public static string InjectToolBarItemDisplayText {
            get {
                return ResourceManager.GetString("InjectToolBarItemDisplayText", resourceCulture);
            }
        }
        
        public static string InterfaceTabCaption {
            get {
                return ResourceManager.GetString("InterfaceTabCaption", resourceCulture);
            }
        }
        
        public static string InternalFlash {
            get {
                return ResourceManager.GetString("InternalFlash", resourceCulture);
            }
        }
        
        public static string JobID {
            get {
                return ResourceManager.GetString("JobID", resourceCulture);
            }
        }
        
        public static string JobInformation {
            get {
                return ResourceManager.GetString("JobInformation", resourceCulture);
            }
        }
        
        public static string LaserToolBarItemDisplayText {
            get {
                return ResourceManager.GetString("LaserToolBarItemDisplayText", resourceCulture);
            }
        }
        
        public static string LoadConfig {
            get {
                return ResourceManager.GetString("LoadConfig", resourceCulture);
            }
        }
        
        public static string LoadingConfiguration {
            get {
                return ResourceManager.GetString("LoadingConfiguration", resourceCulture);
            }
        }
        
        public static string LoadSuccessful {
            get {
                return ResourceManager.GetString("LoadSuccessful", resourceCulture);
            }
        }
        
        public static string LoadSuccessfulTitle {
            get {
                return ResourceManager.GetString("LoadSuccessfulTitle", resourceCulture);
            }
        }

        public static string LoadToolBarItemDisplayText {
            get
            {
                return ResourceManager.GetString("LoadToolBarItemDisplayText", resourceCulture);
            }
        }
        
        public static string Logger {
            get {
                return ResourceManager.GetString("Logger", resourceCulture);
            }
        }
        
        public static string LoggerInReport {
            get {
                return ResourceManager.GetString("LoggerInReport", resourceCulture);
            }
        }
        
        public static string LogoEnable {
            get {
                return ResourceManager.GetString("LogoEnable", resourceCulture);
            }
        }
        
        public static string Media {
            get {
                return ResourceManager.GetString("Media", resourceCulture);
            }
        }
        
        public static string ModifyStructureButtonCaption {
            get {
                return ResourceManager.GetString("ModifyStructureButtonCaption", resourceCulture);
            }
        }
        
        public static string ModifyStructureFormTitle {
            get {
                return ResourceManager.GetString("ModifyStructureFormTitle", resourceCulture);
            }
        }
        
        public static string NoAlarm {
            get {
                return ResourceManager.GetString("NoAlarm", resourceCulture);
            }
        }
        
        public static string NotEnoughSpaceToCopy {
            get {
                return ResourceManager.GetString("NotEnoughSpaceToCopy", resourceCulture);
            }
        }
        
        public static string NotEnoughSpaceToSaveTheReport {
            get {
                return ResourceManager.GetString("NotEnoughSpaceToSaveTheReport", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string OpenFileFailed {
            get {
                return ResourceManager.GetString("OpenFileFailed", resourceCulture);
            }
        }
        
        public static string OpenFileFailedTitle {
            get {
                return ResourceManager.GetString("OpenFileFailedTitle", resourceCulture);
            }
        }
        
        public static string OperatorName {
            get {
                return ResourceManager.GetString("OperatorName", resourceCulture);
            }
        }
        
        public static string OverwriteFilesTitle {
            get {
                return ResourceManager.GetString("OverwriteFilesTitle", resourceCulture);
            }
        }
        
        public static string OverwriteFileTitle {
            get {
                return ResourceManager.GetString("OverwriteFileTitle", resourceCulture);
            }
        }
        
        public static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        public static string PDF {
            get {
                return ResourceManager.GetString("PDF", resourceCulture);
            }
        }
        
        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        public static string RemovableDiskUsb {
            get {
                return ResourceManager.GetString("RemovableDiskUsb", resourceCulture);
            }
        }
        
        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        public static string ReportDate {
            get {
                return ResourceManager.GetString("ReportDate", resourceCulture);
            }
        }
        
        public static string ReportHeader {
            get {
                return ResourceManager.GetString("ReportHeader", resourceCulture);
            }
        }
        
        public static string ReportHeadlinesAndContent {
            get {
                return ResourceManager.GetString("ReportHeadlinesAndContent", resourceCulture);
            }
        }
        
        public static string ReportPrompt {
            get {
                return ResourceManager.GetString("ReportPrompt", resourceCulture);
            }
        }
        
        public static string ReportTitle {
            get {
                return ResourceManager.GetString("ReportTitle", resourceCulture);
            }
        }
        
        public static string ReportToolBarItemDisplayText {
            get {
                return ResourceManager.GetString("ReportToolBarItemDisplayText", resourceCulture);
            }
        }
        
        public static string RestoreDefault {
            get {
                return ResourceManager.GetString("RestoreDefault", resourceCulture);
            }
        }
        
        public static string RestoreDefaultAtStartup {
            get {
                return ResourceManager.GetString("RestoreDefaultAtStartup", resourceCulture);
            }
        }
        
        public static string ResultsPageFolderItemDisplayText {
            get {
                return ResourceManager.GetString("ResultsPageFolderItemDisplayText", resourceCulture);
            }
        }
        
        public static string SaveAndLoad {
            get {
                return ResourceManager.GetString("SaveAndLoad", resourceCulture);
            }
        }
        
        public static string SaveAndLoadOperationFailed {
            get {
                return ResourceManager.GetString("SaveAndLoadOperationFailed", resourceCulture);
            }
        }
        
        public static string SaveAndLoadOperationFailedTitle {
            get {
                return ResourceManager.GetString("SaveAndLoadOperationFailedTitle", resourceCulture);
            }
        }
        
        public static string SaveConfig {
            get {
                return ResourceManager.GetString("SaveConfig", resourceCulture);
            }
        }
        
        public static string SaveLoadToolBarItemDisplayText {
            get {
                return ResourceManager.GetString("SaveLoadToolBarItemDisplayText", resourceCulture);
            }
        }
        
        public static string SaveOperationFailed {
            get {
                return ResourceManager.GetString("SaveOperationFailed", resourceCulture);
            }
        }

        public static string SaveReport {
            get
            {
                return ResourceManager.GetString("SaveReport", resourceCulture);
            }
        }
        
        public static string SaveReportSuccessfully {
            get {
                return ResourceManager.GetString("SaveReportSuccessfully", resourceCulture);
            }
        }
        
        public static string SaveSlashLoad {
            get {
                return ResourceManager.GetString("SaveSlashLoad", resourceCulture);
            }
        }
        
        public static string SaveTo {
            get {
                return ResourceManager.GetString("SaveTo", resourceCulture);
            }
        }
        
        public static string SaveToolBarItemDisplayText {
            get {
                return ResourceManager.GetString("SaveToolBarItemDisplayText", resourceCulture);
            }
        }
        
        public static string SavingConfiguration {
            get {
                return ResourceManager.GetString("SavingConfiguration", resourceCulture);
            }
        }
        
        public static string SavingReport {
            get {
                return ResourceManager.GetString("SavingReport", resourceCulture);
            }
        }
        
        public static string SelectUnselectAll {
            get {
                return ResourceManager.GetString("SelectUnselectAll", resourceCulture);
            }
        }
        
        public static string SetupPageFolderItemDisplayText {
            get {
                return ResourceManager.GetString("SetupPageFolderItemDisplayText", resourceCulture);
            }
        }

        public static string SignalTabCaption {
            get
            {
                return ResourceManager.GetString("SignalTabCaption", resourceCulture);
            }
        }
        
        public static string Statistics {
            get {
                return ResourceManager.GetString("Statistics", resourceCulture);
            }
        }

        public static string SystemInformation {
            get
            {
                return ResourceManager.GetString("SystemInformation", resourceCulture);
            }
        }
        
        public static string TestApplicationsTabCaption {
            get {
                return ResourceManager.GetString("TestApplicationsTabCaption", resourceCulture);
            }
        }
        
        public static string TestApplicationType {
            get {
                return ResourceManager.GetString("TestApplicationType", resourceCulture);
            }
        }

        public static string TestResults
        {
            get
            {
                return ResourceManager.GetString("TestResults", resourceCulture);
            }
        }

        public static string TestSetup
        {
            get
            {
                return ResourceManager.GetString("TestSetup", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string UsbNotDetected {
            get {
                return ResourceManager.GetString("UsbNotDetected", resourceCulture);
            }
        }
        
        public static string UsbNotDetectedTitle {
            get {
                return ResourceManager.GetString("UsbNotDetectedTitle", resourceCulture);
            }
        }
        
        public static string ViewReport {
            get {
                return ResourceManager.GetString("ViewReport", resourceCulture);
            }
        }
    }
}
