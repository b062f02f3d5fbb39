// The host's resources (the generated Resources.Designer.cs and its .resx are not in the tree): the names the host
// reads, strings a short plain text that the key names, images and icons blank placeholders.
namespace Ralsanex.FastReporter.HostApplication.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.HostApplication.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AboutName => ResourceManager.GetString("AboutName", resourceCulture);

        internal static string AccessDenied => ResourceManager.GetString("AccessDenied", resourceCulture);

        internal static string Account => ResourceManager.GetString("Account", resourceCulture);

        internal static string ActivatedFullMode => ResourceManager.GetString("ActivatedFullMode", resourceCulture);

        internal static string ActiveUntil => ResourceManager.GetString("ActiveUntil", resourceCulture);

        internal static string ActivityBarMessage => ResourceManager.GetString("ActivityBarMessage", resourceCulture);

        internal static string AdditionalInformation => ResourceManager.GetString("AdditionalInformation", resourceCulture);

        internal static string Admin => ResourceManager.GetString("Admin", resourceCulture);

        internal static string AllFiles => ResourceManager.GetString("AllFiles", resourceCulture);

        internal static string AutoCorrect => ResourceManager.GetString("AutoCorrect", resourceCulture);

        internal static string AllFilesCompliantMessage => ResourceManager.GetString("AllFilesCompliantMessage", resourceCulture);

        internal static string AllTestFiles => ResourceManager.GetString("AllTestFiles", resourceCulture);

        internal static string AllTypes => ResourceManager.GetString("AllTypes", resourceCulture);

        internal static string Already_Exist => ResourceManager.GetString("Already_Exist", resourceCulture);

        internal static string AnalyticsData => ResourceManager.GetString("AnalyticsData", resourceCulture);

        internal static string ApplySort => ResourceManager.GetString("ApplySort", resourceCulture);

        internal static string AtoB => ResourceManager.GetString("AtoB", resourceCulture);

        internal static string Author => ResourceManager.GetString("Author", resourceCulture);

        internal static string AutoRefresh => ResourceManager.GetString("AutoRefresh", resourceCulture);

        internal static string AverageLoss => ResourceManager.GetString("AverageLoss", resourceCulture);

        internal static string AxsFilter => ResourceManager.GetString("AxsFilter", resourceCulture);

        internal static string BasicMode => ResourceManager.GetString("BasicMode", resourceCulture);

        internal static string BasicModeFileOpening => ResourceManager.GetString("BasicModeFileOpening", resourceCulture);

        internal static string BasicModeMultipleLocalJobs => ResourceManager.GetString("BasicModeMultipleLocalJobs", resourceCulture);

        internal static string BasicModeNotSupportedFileOpening => ResourceManager.GetString("BasicModeNotSupportedFileOpening", resourceCulture);

        internal static string BasicModeRemoveExistingFiles => ResourceManager.GetString("BasicModeRemoveExistingFiles", resourceCulture);

        internal static string BasicModeRemoveExistingLocalJobFiles => ResourceManager.GetString("BasicModeRemoveExistingLocalJobFiles", resourceCulture);

        internal static string BasicModeSameMeasurementType => ResourceManager.GetString("BasicModeSameMeasurementType", resourceCulture);

        internal static string BrowserText => ResourceManager.GetString("BrowserText", resourceCulture);

        internal static global::System.Windows.Forms.Padding btnDefaultGeneralIdentificationMargin => (global::System.Windows.Forms.Padding)ResourceManager.GetObject("btnDefaultGeneralIdentificationMargin", resourceCulture);

        internal static string BtoA => ResourceManager.GetString("BtoA", resourceCulture);

        internal static global::System.Drawing.Point ButtonCloseLocation => (global::System.Drawing.Point)ResourceManager.GetObject("ButtonCloseLocation", resourceCulture);

        internal static global::System.Drawing.Point ButtonOkLocation => (global::System.Drawing.Point)ResourceManager.GetObject("ButtonOkLocation", resourceCulture);

        internal static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);

        internal static string Certification => ResourceManager.GetString("Certification", resourceCulture);

        internal static string ChangeWorkspace => ResourceManager.GetString("ChangeWorkspace", resourceCulture);

        internal static string Checked => ResourceManager.GetString("Checked", resourceCulture);

        internal static string ClearReferanceFile => ResourceManager.GetString("ClearReferanceFile", resourceCulture);

        internal static string Close => ResourceManager.GetString("Close", resourceCulture);

        internal static string CloudVault => ResourceManager.GetString("CloudVault", resourceCulture);

        internal static string Collate => ResourceManager.GetString("Collate", resourceCulture);

        internal static string Company => ResourceManager.GetString("Company", resourceCulture);

        internal static string Continue => ResourceManager.GetString("Continue", resourceCulture);

        internal static string ContinueWithoutSignIn => ResourceManager.GetString("ContinueWithoutSignIn", resourceCulture);

        internal static string ContractorAdmin => ResourceManager.GetString("ContractorAdmin", resourceCulture);

        internal static string Copies => ResourceManager.GetString("Copies", resourceCulture);

        internal static string CopyrightLableText => ResourceManager.GetString("CopyrightLableText", resourceCulture);

        internal static string CopyText => ResourceManager.GetString("CopyText", resourceCulture);

        internal static string CustomColumnHeaderText => ResourceManager.GetString("CustomColumnHeaderText", resourceCulture);

        internal static string Customer => ResourceManager.GetString("Customer", resourceCulture);

        internal static string CustomField => ResourceManager.GetString("CustomField", resourceCulture);

        internal static global::System.Drawing.Bitmap CustomizationWizardBackground => (global::System.Drawing.Bitmap)ResourceManager.GetObject("CustomizationWizardBackground", resourceCulture);

        internal static string CustomText => ResourceManager.GetString("CustomText", resourceCulture);

        internal static string Default => ResourceManager.GetString("Default", resourceCulture);

        internal static global::System.Drawing.Point DefaultSettingsLocation => (global::System.Drawing.Point)ResourceManager.GetObject("DefaultSettingsLocation", resourceCulture);

        internal static string DeleteFormText => ResourceManager.GetString("DeleteFormText", resourceCulture);

        internal static string DeleteJobTemplateFile => ResourceManager.GetString("DeleteJobTemplateFile", resourceCulture);

        internal static string DeleteMeasurement => ResourceManager.GetString("DeleteMeasurement", resourceCulture);

        internal static string DeleteTemplate => ResourceManager.GetString("DeleteTemplate", resourceCulture);

        internal static global::System.Drawing.Bitmap Diagnosed => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Diagnosed", resourceCulture);

        internal static string Direction => ResourceManager.GetString("Direction", resourceCulture);

        internal static string Directory_Not_Exist => ResourceManager.GetString("Directory_Not_Exist", resourceCulture);

        internal static string DISK_FULL_ERROR => ResourceManager.GetString("DISK_FULL_ERROR", resourceCulture);

        internal static string DisplayGraphic => ResourceManager.GetString("DisplayGraphic", resourceCulture);

        internal static string DisplayProjectTemplateFilename => ResourceManager.GetString("DisplayProjectTemplateFilename", resourceCulture);

        internal static string DisplayWebpage => ResourceManager.GetString("DisplayWebpage", resourceCulture);

        internal static global::System.Drawing.Bitmap Document => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Document", resourceCulture);

        internal static string Dorlerex_Exchange_No_Workspace_Access => ResourceManager.GetString("Dorlerex_Exchange_No_Workspace_Access", resourceCulture);

        internal static string DorlerexExchangeLoginActivityBarMessage => ResourceManager.GetString("DorlerexExchangeLoginActivityBarMessage", resourceCulture);

        internal static string DorlerexExchangeText => ResourceManager.GetString("DorlerexExchangeText", resourceCulture);

        internal static string DORLEREXText => ResourceManager.GetString("DORLEREXText", resourceCulture);

        internal static int DuplicateColumnsWidth => (int)ResourceManager.GetObject("DuplicateColumnsWidth", resourceCulture);

        internal static string ECAutoRefreshWarning_Message => ResourceManager.GetString("ECAutoRefreshWarning_Message", resourceCulture);

        internal static string ECBrowser => ResourceManager.GetString("ECBrowser", resourceCulture);

        internal static global::System.Drawing.Icon ECBrowserIcon => (global::System.Drawing.Icon)ResourceManager.GetObject("ECBrowserIcon", resourceCulture);

        internal static string ECCheckedOutError_Message => ResourceManager.GetString("ECCheckedOutError_Message", resourceCulture);

        internal static string ECConnectedLabel => ResourceManager.GetString("ECConnectedLabel", resourceCulture);

        internal static string ECDownloadError_Message => ResourceManager.GetString("ECDownloadError_Message", resourceCulture);

        internal static string ECLoginFailed => ResourceManager.GetString("ECLoginFailed", resourceCulture);

        internal static string ECReconnecting_Message => ResourceManager.GetString("ECReconnecting_Message", resourceCulture);

        internal static string ECUploadError_Message => ResourceManager.GetString("ECUploadError_Message", resourceCulture);

        internal static string ElvoNix_Settings => ResourceManager.GetString("ElvoNix_Settings", resourceCulture);

        internal static string Error_SameTemplateExists => ResourceManager.GetString("Error_SameTemplateExists", resourceCulture);

        internal static string ErrorLoadingGraphics => ResourceManager.GetString("ErrorLoadingGraphics", resourceCulture);

        internal static global::System.Drawing.Bitmap excel_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("excel_48x48", resourceCulture);

        internal static global::System.Drawing.Bitmap ExchangeAboutForm => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ExchangeAboutForm", resourceCulture);

        internal static global::System.Drawing.Bitmap ExchangeAboutLogo => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ExchangeAboutLogo", resourceCulture);

        internal static string Export => ResourceManager.GetString("Export", resourceCulture);

        internal static string Export_Read_Only => ResourceManager.GetString("Export_Read_Only", resourceCulture);

        internal static string ExportFormText => ResourceManager.GetString("ExportFormText", resourceCulture);

        internal static string ExportingReportOperationError => ResourceManager.GetString("ExportingReportOperationError", resourceCulture);

        internal static string ExportJobValidatorFile => ResourceManager.GetString("ExportJobValidatorFile", resourceCulture);

        internal static string ExportJsonNotSupported => ResourceManager.GetString("ExportJsonNotSupported", resourceCulture);

        internal static string ExportTemplate => ResourceManager.GetString("ExportTemplate", resourceCulture);

        internal static string ExportToJson => ResourceManager.GetString("ExportToJson", resourceCulture);

        internal static string Fail => ResourceManager.GetString("Fail", resourceCulture);

        internal static string FailToOpenProjectError => ResourceManager.GetString("FailToOpenProjectError", resourceCulture);

        internal static global::System.Drawing.Bitmap FastReporterAboutForm => (global::System.Drawing.Bitmap)ResourceManager.GetObject("FastReporterAboutForm", resourceCulture);

        internal static string FCProjectTemplateExtension => ResourceManager.GetString("FCProjectTemplateExtension", resourceCulture);

        internal static string Fiber => ResourceManager.GetString("Fiber", resourceCulture);

        internal static string FiberId => ResourceManager.GetString("FiberId", resourceCulture);

        internal static string File => ResourceManager.GetString("File", resourceCulture);

        internal static string FileAlreadyExists => ResourceManager.GetString("FileAlreadyExists", resourceCulture);

        internal static string FileName => ResourceManager.GetString("FileName", resourceCulture);

        internal static string FileNameCol => ResourceManager.GetString("FileNameCol", resourceCulture);

        internal static string FileNamePreview => ResourceManager.GetString("FileNamePreview", resourceCulture);

        internal static string Files => ResourceManager.GetString("Files", resourceCulture);

        internal static string FilesModifiedOutsideReload => ResourceManager.GetString("FilesModifiedOutsideReload", resourceCulture);

        internal static string FilesNotOpened => ResourceManager.GetString("FilesNotOpened", resourceCulture);

        internal static string Folder => ResourceManager.GetString("Folder", resourceCulture);

        internal static global::System.Drawing.Point GbApplicationSettingsLocation => (global::System.Drawing.Point)ResourceManager.GetObject("GbApplicationSettingsLocation", resourceCulture);

        internal static global::System.Drawing.Point GbProjectSettingsLocation => (global::System.Drawing.Point)ResourceManager.GetObject("GbProjectSettingsLocation", resourceCulture);

        internal static global::System.Drawing.Size GbUsageAnalytics => (global::System.Drawing.Size)ResourceManager.GetObject("GbUsageAnalytics", resourceCulture);

        internal static string General => ResourceManager.GetString("General", resourceCulture);

        internal static string GeneralIdentification => ResourceManager.GetString("GeneralIdentification", resourceCulture);

        internal static string Graph => ResourceManager.GetString("Graph", resourceCulture);

        internal static global::System.Drawing.Size GroupBoxApplicationSettingSize => (global::System.Drawing.Size)ResourceManager.GetObject("GroupBoxApplicationSettingSize", resourceCulture);

        internal static global::System.Drawing.Size GroupBoxProjectSettingSize => (global::System.Drawing.Size)ResourceManager.GetObject("GroupBoxProjectSettingSize", resourceCulture);

        internal static int GroupBoxWidth => (int)ResourceManager.GetObject("GroupBoxWidth", resourceCulture);

        internal static string GrpBox_SetFilenameBy => ResourceManager.GetString("GrpBox_SetFilenameBy", resourceCulture);

        internal static string Helpfile_FastReporter => ResourceManager.GetString("Helpfile_FastReporter", resourceCulture);

        internal static string HttpSupport => ResourceManager.GetString("HttpSupport", resourceCulture);

        internal static global::System.Drawing.Bitmap Icon32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Icon32", resourceCulture);

        internal static global::System.Drawing.Point IconInfoLocation => (global::System.Drawing.Point)ResourceManager.GetObject("IconInfoLocation", resourceCulture);

        internal static string Identification => ResourceManager.GetString("Identification", resourceCulture);

        internal static string Identifier_Blank_Message => ResourceManager.GetString("Identifier_Blank_Message", resourceCulture);

        internal static string Identifiers => ResourceManager.GetString("Identifiers", resourceCulture);

        internal static string Import => ResourceManager.GetString("Import", resourceCulture);

        internal static string Import_JCTmpl_Success_Message => ResourceManager.GetString("Import_JCTmpl_Success_Message", resourceCulture);

        internal static string Import_Job_Compliance_Template => ResourceManager.GetString("Import_Job_Compliance_Template", resourceCulture);

        internal static string ImportingReportOperationError => ResourceManager.GetString("ImportingReportOperationError", resourceCulture);

        internal static string ImportJCTmplFileNameTooLong => ResourceManager.GetString("ImportJCTmplFileNameTooLong", resourceCulture);

        internal static string ImportJCTmplTemplateAlreadyExists => ResourceManager.GetString("ImportJCTmplTemplateAlreadyExists", resourceCulture);

        internal static string IncorrectCredentials => ResourceManager.GetString("IncorrectCredentials", resourceCulture);

        internal static global::System.Drawing.Bitmap Information => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Information", resourceCulture);

        internal static global::System.Drawing.Size InformationFinderPlatformSize => (global::System.Drawing.Size)ResourceManager.GetObject("InformationFinderPlatformSize", resourceCulture);

        internal static string Invalid_ExcelTemplate => ResourceManager.GetString("Invalid_ExcelTemplate", resourceCulture);

        internal static string InvalidFileName => ResourceManager.GetString("InvalidFileName", resourceCulture);

        internal static string JDSUReportToDorlerex => ResourceManager.GetString("JDSUReportToDorlerex", resourceCulture);

        internal static string JobComplianceFileFilter => ResourceManager.GetString("JobComplianceFileFilter", resourceCulture);

        internal static string JobComplianceReportFileFilter => ResourceManager.GetString("JobComplianceReportFileFilter", resourceCulture);

        internal static string JobFileFilter => ResourceManager.GetString("JobFileFilter", resourceCulture);

        internal static string JobID => ResourceManager.GetString("JobID", resourceCulture);

        internal static string JobTemplateSelected => ResourceManager.GetString("JobTemplateSelected", resourceCulture);

        internal static string JobValidator_Blank_ProjectName => ResourceManager.GetString("JobValidator_Blank_ProjectName", resourceCulture);

        internal static string JobValidatorFileNameMessage => ResourceManager.GetString("JobValidatorFileNameMessage", resourceCulture);

        internal static string JsonExportNotSupportedTitle => ResourceManager.GetString("JsonExportNotSupportedTitle", resourceCulture);

        internal static string JsonFilter => ResourceManager.GetString("JsonFilter", resourceCulture);

        internal static global::System.Drawing.Point LabelDistance => (global::System.Drawing.Point)ResourceManager.GetObject("LabelDistance", resourceCulture);

        internal static global::System.Drawing.Size LabelProjectSettingsSize => (global::System.Drawing.Size)ResourceManager.GetObject("LabelProjectSettingsSize", resourceCulture);

        internal static string Landscape => ResourceManager.GetString("Landscape", resourceCulture);

        internal static global::System.Drawing.Point LanguageList => (global::System.Drawing.Point)ResourceManager.GetObject("LanguageList", resourceCulture);

        internal static global::System.Drawing.Size LanguageListSize => (global::System.Drawing.Size)ResourceManager.GetObject("LanguageListSize", resourceCulture);

        internal static string LanguageTooltip => ResourceManager.GetString("LanguageTooltip", resourceCulture);

        internal static string LatestVersionInstalled => ResourceManager.GetString("LatestVersionInstalled", resourceCulture);

        internal static string LaunchScreenDescriptiontext => ResourceManager.GetString("LaunchScreenDescriptiontext", resourceCulture);

        internal static string lnkLoginTestFlowText => ResourceManager.GetString("lnkLoginTestFlowText", resourceCulture);

        internal static string Location => ResourceManager.GetString("Location", resourceCulture);

        internal static string LocationA => ResourceManager.GetString("LocationA", resourceCulture);

        internal static string LoginIsInProgress => ResourceManager.GetString("LoginIsInProgress", resourceCulture);

        internal static string LoginText => ResourceManager.GetString("LoginText", resourceCulture);

        internal static global::System.Drawing.Bitmap LogoStripForEC => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LogoStripForEC", resourceCulture);

        internal static string LogoutButton => ResourceManager.GetString("LogoutButton", resourceCulture);

        internal static string Loss => ResourceManager.GetString("Loss", resourceCulture);

        internal static string LostWorkspaceAccess => ResourceManager.GetString("LostWorkspaceAccess", resourceCulture);

        internal static string MainDataForm => ResourceManager.GetString("MainDataForm", resourceCulture);

        internal static global::System.Drawing.Point MatchCaseLocation => (global::System.Drawing.Point)ResourceManager.GetObject("MatchCaseLocation", resourceCulture);

        internal static string MatchedFiles => ResourceManager.GetString("MatchedFiles", resourceCulture);

        internal static string Measurement_Selection => ResourceManager.GetString("Measurement_Selection", resourceCulture);

        internal static string MeasurementInstruments => ResourceManager.GetString("MeasurementInstruments", resourceCulture);

        internal static string MeasurementJob => ResourceManager.GetString("MeasurementJob", resourceCulture);

        internal static string MeasurementOperators => ResourceManager.GetString("MeasurementOperators", resourceCulture);

        internal static string Measurements => ResourceManager.GetString("Measurements", resourceCulture);

        internal static string MeasurementType => ResourceManager.GetString("MeasurementType", resourceCulture);

        internal static string MeasurementTypeIOLM_Config => ResourceManager.GetString("MeasurementTypeIOLM_Config", resourceCulture);

        internal static string MeasurementTypeMismatchMessage => ResourceManager.GetString("MeasurementTypeMismatchMessage", resourceCulture);

        internal static string MeasurementTypeNotSelected => ResourceManager.GetString("MeasurementTypeNotSelected", resourceCulture);

        internal static string Member => ResourceManager.GetString("Member", resourceCulture);

        internal static string MergeMeasurement => ResourceManager.GetString("MergeMeasurement", resourceCulture);

        internal static string Messag_SaveAs_Operation_Multiple_Job => ResourceManager.GetString("Messag_SaveAs_Operation_Multiple_Job", resourceCulture);

        internal static string Message_AutoRefreshFolderDeleted => ResourceManager.GetString("Message_AutoRefreshFolderDeleted", resourceCulture);

        internal static string Message_AutoRefreshFolderDeleted2 => ResourceManager.GetString("Message_AutoRefreshFolderDeleted2", resourceCulture);

        internal static string Message_Basic_Mode => ResourceManager.GetString("Message_Basic_Mode", resourceCulture);

        internal static string Message_BasicMode_Work => ResourceManager.GetString("Message_BasicMode_Work", resourceCulture);

        internal static string Message_BrowserIsNotInstalled => ResourceManager.GetString("Message_BrowserIsNotInstalled", resourceCulture);

        internal static string Message_CanNotCheckin => ResourceManager.GetString("Message_CanNotCheckin", resourceCulture);

        internal static string Message_CanNotDiscard => ResourceManager.GetString("Message_CanNotDiscard", resourceCulture);

        internal static string Message_CustomFieldEmpty => ResourceManager.GetString("Message_CustomFieldEmpty", resourceCulture);

        internal static string Message_ErrorUploadDeletedJob => ResourceManager.GetString("Message_ErrorUploadDeletedJob", resourceCulture);

        internal static string Message_ExceedsReportCount => ResourceManager.GetString("Message_ExceedsReportCount", resourceCulture);

        internal static string Message_ExportingProjet => ResourceManager.GetString("Message_ExportingProjet", resourceCulture);

        internal static string Message_FailedToExportFCProject => ResourceManager.GetString("Message_FailedToExportFCProject", resourceCulture);

        internal static string Message_FailedToImportFCProject => ResourceManager.GetString("Message_FailedToImportFCProject", resourceCulture);

        internal static string Message_FailToAccessFile => ResourceManager.GetString("Message_FailToAccessFile", resourceCulture);

        internal static string Message_FailToAccessPath => ResourceManager.GetString("Message_FailToAccessPath", resourceCulture);

        internal static string Message_FailtoDeleteMeasurements => ResourceManager.GetString("Message_FailtoDeleteMeasurements", resourceCulture);

        internal static string Message_FailtoSaveFCProject => ResourceManager.GetString("Message_FailtoSaveFCProject", resourceCulture);

        internal static string Message_FailtoSaveFile => ResourceManager.GetString("Message_FailtoSaveFile", resourceCulture);

        internal static string Message_FailtoSaveProject => ResourceManager.GetString("Message_FailtoSaveProject", resourceCulture);

        internal static string Message_FCProjectCorrupted => ResourceManager.GetString("Message_FCProjectCorrupted", resourceCulture);

        internal static string Message_FileCannotDeleted => ResourceManager.GetString("Message_FileCannotDeleted", resourceCulture);

        internal static string Message_FileExistOverWrite => ResourceManager.GetString("Message_FileExistOverWrite", resourceCulture);

        internal static string Message_FileNameIsNotValid => ResourceManager.GetString("Message_FileNameIsNotValid", resourceCulture);

        internal static string Message_FileOpeningBusyWaitNTry => ResourceManager.GetString("Message_FileOpeningBusyWaitNTry", resourceCulture);

        internal static string Message_FilesNotPresentToExportFC => ResourceManager.GetString("Message_FilesNotPresentToExportFC", resourceCulture);

        internal static string Message_First_Time_Login => ResourceManager.GetString("Message_First_Time_Login", resourceCulture);

        internal static string Message_ImportingProjet => ResourceManager.GetString("Message_ImportingProjet", resourceCulture);

        internal static string Message_IndividualReportDefault => ResourceManager.GetString("Message_IndividualReportDefault", resourceCulture);

        internal static string Message_IndividualReportForSameType => ResourceManager.GetString("Message_IndividualReportForSameType", resourceCulture);

        internal static string Message_InvalidCustomField => ResourceManager.GetString("Message_InvalidCustomField", resourceCulture);

        internal static string Message_InvalidFCPrjFile => ResourceManager.GetString("Message_InvalidFCPrjFile", resourceCulture);

        internal static string Message_JCTemplate_ReadOnly => ResourceManager.GetString("Message_JCTemplate_ReadOnly", resourceCulture);

        internal static string Message_JCTemplate_ReadOnly1 => ResourceManager.GetString("Message_JCTemplate_ReadOnly1", resourceCulture);

        internal static string Message_JCTemplate_ReadOnly2 => ResourceManager.GetString("Message_JCTemplate_ReadOnly2", resourceCulture);

        internal static string Message_JCTemplateName_CannotEmpty => ResourceManager.GetString("Message_JCTemplateName_CannotEmpty", resourceCulture);

        internal static string Message_JCTemplateSave => ResourceManager.GetString("Message_JCTemplateSave", resourceCulture);

        internal static string Message_JobComplianceMeasurementTypeUncheck => ResourceManager.GetString("Message_JobComplianceMeasurementTypeUncheck", resourceCulture);

        internal static string Message_JobComplianceTemplateNotFound => ResourceManager.GetString("Message_JobComplianceTemplateNotFound", resourceCulture);

        internal static string Message_JobValidatorGenIdentificationValidation => ResourceManager.GetString("Message_JobValidatorGenIdentificationValidation", resourceCulture);

        internal static string Message_JobValidatorSupport => ResourceManager.GetString("Message_JobValidatorSupport", resourceCulture);

        internal static string Message_LogOut => ResourceManager.GetString("Message_LogOut", resourceCulture);

        internal static string Message_No_organizations__registered_for__this_user => ResourceManager.GetString("Message_No_organizations__registered_for__this_user", resourceCulture);

        internal static string Message_NoapplicationInstall => ResourceManager.GetString("Message_NoapplicationInstall", resourceCulture);

        internal static string Message_NoDocumentationSelectedForSaveas => ResourceManager.GetString("Message_NoDocumentationSelectedForSaveas", resourceCulture);

        internal static string Message_NoFoundDirectoryOrRemovableDisk => ResourceManager.GetString("Message_NoFoundDirectoryOrRemovableDisk", resourceCulture);

        internal static string Message_NoFoundFile => ResourceManager.GetString("Message_NoFoundFile", resourceCulture);

        internal static string Message_NoHelpfile => ResourceManager.GetString("Message_NoHelpfile", resourceCulture);

        internal static string Message_NoPrinter => ResourceManager.GetString("Message_NoPrinter", resourceCulture);

        internal static string Message_NotableToCreateDirectory => ResourceManager.GetString("Message_NotableToCreateDirectory", resourceCulture);

        internal static string Message_NotEnoughSpaceAvailable => ResourceManager.GetString("Message_NotEnoughSpaceAvailable", resourceCulture);

        internal static string Message_OffLine_Mode => ResourceManager.GetString("Message_OffLine_Mode", resourceCulture);

        internal static string Message_OffLineMode_Work => ResourceManager.GetString("Message_OffLineMode_Work", resourceCulture);

        internal static string Message_OperationNotAllowed => ResourceManager.GetString("Message_OperationNotAllowed", resourceCulture);

        internal static string Message_Option_ApplyChanges => ResourceManager.GetString("Message_Option_ApplyChanges", resourceCulture);

        internal static string Message_ProjectDestroyed => ResourceManager.GetString("Message_ProjectDestroyed", resourceCulture);

        internal static string Message_QuestionLogoutTestFlowIsUnderMaintenance => ResourceManager.GetString("Message_QuestionLogoutTestFlowIsUnderMaintenance", resourceCulture);

        internal static string Message_RequiredPlugIsNotSupported => ResourceManager.GetString("Message_RequiredPlugIsNotSupported", resourceCulture);

        internal static string Message_SaveAsFileExist => ResourceManager.GetString("Message_SaveAsFileExist", resourceCulture);

        internal static string Message_SelectFileNameAndFolderPath => ResourceManager.GetString("Message_SelectFileNameAndFolderPath", resourceCulture);

        internal static string Message_TestFlowCancelDownload => ResourceManager.GetString("Message_TestFlowCancelDownload", resourceCulture);

        internal static string Message_TestFlowCancelUpload => ResourceManager.GetString("Message_TestFlowCancelUpload", resourceCulture);

        internal static string Message_TestFLowJobFiles => ResourceManager.GetString("Message_TestFLowJobFiles", resourceCulture);

        internal static string Message_UnknownError => ResourceManager.GetString("Message_UnknownError", resourceCulture);

        internal static string Message_UnrecognisedFileWithoutFileName => ResourceManager.GetString("Message_UnrecognisedFileWithoutFileName", resourceCulture);

        internal static string Message_UploadPermissionDenied => ResourceManager.GetString("Message_UploadPermissionDenied", resourceCulture);

        internal static string MessageDeleteConfirmation => ResourceManager.GetString("MessageDeleteConfirmation", resourceCulture);

        internal static string MessageDeleteError => ResourceManager.GetString("MessageDeleteError", resourceCulture);

        internal static string Minutes => ResourceManager.GetString("Minutes", resourceCulture);

        internal static string Miscellaneous => ResourceManager.GetString("Miscellaneous", resourceCulture);

        internal static string Msg_JobValidatorTemplateCorrupted => ResourceManager.GetString("Msg_JobValidatorTemplateCorrupted", resourceCulture);

        internal static string MsgChkBox_GenerateReportFile => ResourceManager.GetString("MsgChkBox_GenerateReportFile", resourceCulture);

        internal static string MsgChkBox_LaunchViewer => ResourceManager.GetString("MsgChkBox_LaunchViewer", resourceCulture);

        internal static string MsgChkBox_RememberReportSettings => ResourceManager.GetString("MsgChkBox_RememberReportSettings", resourceCulture);

        internal static string MsgJobValidatorTemplateOopenError => ResourceManager.GetString("MsgJobValidatorTemplateOopenError", resourceCulture);

        internal static string MultipleFieldOfAppSelectErrorMessage => ResourceManager.GetString("MultipleFieldOfAppSelectErrorMessage", resourceCulture);

        internal static string MultipleOptionSelection => ResourceManager.GetString("MultipleOptionSelection", resourceCulture);

        internal static string MultipleStarterReportGenerated => ResourceManager.GetString("MultipleStarterReportGenerated", resourceCulture);

        internal static string MyWorkspace => ResourceManager.GetString("MyWorkspace", resourceCulture);

        internal static global::System.Drawing.Bitmap NewFolder => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NewFolder", resourceCulture);

        internal static string NewVersionAvailable => ResourceManager.GetString("NewVersionAvailable", resourceCulture);

        internal static string No => ResourceManager.GetString("No", resourceCulture);

        internal static string NoIdentifier => ResourceManager.GetString("NoIdentifier", resourceCulture);

        internal static string NoInternetMessage => ResourceManager.GetString("NoInternetMessage", resourceCulture);

        internal static string Non_Supported_File => ResourceManager.GetString("Non_Supported_File", resourceCulture);

        internal static string None => ResourceManager.GetString("None", resourceCulture);

        internal static string NorrazoHttpSupport => ResourceManager.GetString("NorrazoHttpSupport", resourceCulture);

        internal static string Notification_Header => ResourceManager.GetString("Notification_Header", resourceCulture);

        internal static string Notification_Message => ResourceManager.GetString("Notification_Message", resourceCulture);

        internal static string NoToAll => ResourceManager.GetString("NoToAll", resourceCulture);

        internal static string NotSupportedDialogColumnHeader => ResourceManager.GetString("NotSupportedDialogColumnHeader", resourceCulture);

        internal static string NumberofDuplicatemeasurements => ResourceManager.GetString("NumberofDuplicatemeasurements", resourceCulture);

        internal static string OK => ResourceManager.GetString("OK", resourceCulture);

        internal static string OKtoAll => ResourceManager.GetString("OKtoAll", resourceCulture);

        internal static string Olts_Loss => ResourceManager.GetString("Olts_Loss", resourceCulture);

        internal static global::System.Drawing.Bitmap OpenExistingPlace => (global::System.Drawing.Bitmap)ResourceManager.GetObject("OpenExistingPlace", resourceCulture);

        internal static string OperatorA => ResourceManager.GetString("OperatorA", resourceCulture);

        internal static string OperatorB => ResourceManager.GetString("OperatorB", resourceCulture);

        internal static string OptionForm_Trail_Expire_Date => ResourceManager.GetString("OptionForm_Trail_Expire_Date", resourceCulture);

        internal static string OriginalMeasurement_Filename => ResourceManager.GetString("OriginalMeasurement_Filename", resourceCulture);

        internal static string OutOfMemmoryMessage => ResourceManager.GetString("OutOfMemmoryMessage", resourceCulture);

        internal static string Password => ResourceManager.GetString("Password", resourceCulture);

        internal static string Path_Not_Exist => ResourceManager.GetString("Path_Not_Exist", resourceCulture);

        internal static string Path_Too_Long => ResourceManager.GetString("Path_Too_Long", resourceCulture);

        internal static global::System.Drawing.Bitmap pdf_48x48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pdf_48x48", resourceCulture);

        internal static string Print => ResourceManager.GetString("Print", resourceCulture);

        internal static string Printer => ResourceManager.GetString("Printer", resourceCulture);

        internal static string PrintErrorMsg => ResourceManager.GetString("PrintErrorMsg", resourceCulture);

        internal static string PrintToFile => ResourceManager.GetString("PrintToFile", resourceCulture);

        internal static string ProjectModifiedMessage => ResourceManager.GetString("ProjectModifiedMessage", resourceCulture);

        internal static string ProjectProperties => ResourceManager.GetString("ProjectProperties", resourceCulture);

        internal static string ProjectTemplates => ResourceManager.GetString("ProjectTemplates", resourceCulture);

        internal static string RememberCredentials => ResourceManager.GetString("RememberCredentials", resourceCulture);

        internal static string ReplaceReportFile => ResourceManager.GetString("ReplaceReportFile", resourceCulture);

        internal static string ReportTemplateError => ResourceManager.GetString("ReportTemplateError", resourceCulture);

        internal static string RestoreDefault => ResourceManager.GetString("RestoreDefault", resourceCulture);

        internal static string Results => ResourceManager.GetString("Results", resourceCulture);

        internal static string Retry => ResourceManager.GetString("Retry", resourceCulture);

        internal static global::System.Drawing.Bitmap Ribbon_DownSymbol => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ribbon_DownSymbol", resourceCulture);

        internal static global::System.Drawing.Bitmap Ribbon_Export_32___Small => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ribbon_Export_32___Small", resourceCulture);

        internal static global::System.Drawing.Bitmap Ribbon_Import_32___Small => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ribbon_Import_32___Small", resourceCulture);

        internal static global::System.Drawing.Bitmap Ribbon_UpSymbol => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ribbon_UpSymbol", resourceCulture);

        internal static string Same_Caption => ResourceManager.GetString("Same_Caption", resourceCulture);

        internal static string SameDate => ResourceManager.GetString("SameDate", resourceCulture);

        internal static string SameIdentifiers => ResourceManager.GetString("SameIdentifiers", resourceCulture);

        internal static string SameType => ResourceManager.GetString("SameType", resourceCulture);

        internal static global::System.Drawing.Bitmap SaveAll => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SaveAll", resourceCulture);

        internal static string SaveAs => ResourceManager.GetString("SaveAs", resourceCulture);

        internal static string SaveFile => ResourceManager.GetString("SaveFile", resourceCulture);

        internal static string SaveModifiedFiles => ResourceManager.GetString("SaveModifiedFiles", resourceCulture);

        internal static string Selected => ResourceManager.GetString("Selected", resourceCulture);

        internal static string SelectMeasurements => ResourceManager.GetString("SelectMeasurements", resourceCulture);

        internal static string SelectSameDate => ResourceManager.GetString("SelectSameDate", resourceCulture);

        internal static string SelectSameIdentifier => ResourceManager.GetString("SelectSameIdentifier", resourceCulture);

        internal static string SelectSameStatus => ResourceManager.GetString("SelectSameStatus", resourceCulture);

        internal static string SelectSameType => ResourceManager.GetString("SelectSameType", resourceCulture);

        internal static string Sequence_Error => ResourceManager.GetString("Sequence_Error", resourceCulture);

        internal static string SequenceErrorMessage => ResourceManager.GetString("SequenceErrorMessage", resourceCulture);

        internal static string SetAsReferenceFile => ResourceManager.GetString("SetAsReferenceFile", resourceCulture);

        internal static string SetDefaultQatText => ResourceManager.GetString("SetDefaultQatText", resourceCulture);

        internal static string SignInDorlerexExchange => ResourceManager.GetString("SignInDorlerexExchange", resourceCulture);

        internal static string SignInTestFlow => ResourceManager.GetString("SignInTestFlow", resourceCulture);

        internal static string Space => ResourceManager.GetString("Space", resourceCulture);

        internal static string Subscription => ResourceManager.GetString("Subscription", resourceCulture);

        internal static string Success => ResourceManager.GetString("Success", resourceCulture);

        internal static string Template => ResourceManager.GetString("Template", resourceCulture);

        internal static string TemplateDeleteSucessfully => ResourceManager.GetString("TemplateDeleteSucessfully", resourceCulture);

        internal static string TemplateExported => ResourceManager.GetString("TemplateExported", resourceCulture);

        internal static string TestDate => ResourceManager.GetString("TestDate", resourceCulture);

        internal static global::System.Drawing.Bitmap TestFlow => (global::System.Drawing.Bitmap)ResourceManager.GetObject("TestFlow", resourceCulture);

        internal static string TestFlow_Downloading_Text => ResourceManager.GetString("TestFlow_Downloading_Text", resourceCulture);

        internal static string TestFlow_EnterPassword => ResourceManager.GetString("TestFlow_EnterPassword", resourceCulture);

        internal static string TestFlow_EnterUserName => ResourceManager.GetString("TestFlow_EnterUserName", resourceCulture);

        internal static string TestFlow_GeneralError => ResourceManager.GetString("TestFlow_GeneralError", resourceCulture);

        internal static string TestFlow_InvalidUserNamePassword => ResourceManager.GetString("TestFlow_InvalidUserNamePassword", resourceCulture);

        internal static string TestFlow_JobSaveCancelMessage => ResourceManager.GetString("TestFlow_JobSaveCancelMessage", resourceCulture);

        internal static string TestFlow_LoginButton => ResourceManager.GetString("TestFlow_LoginButton", resourceCulture);

        internal static string TestFlow_LoginText => ResourceManager.GetString("TestFlow_LoginText", resourceCulture);

        internal static string TestFlow_LogOutButton => ResourceManager.GetString("TestFlow_LogOutButton", resourceCulture);

        internal static string TestFlow_Message_ChangeInPlan => ResourceManager.GetString("TestFlow_Message_ChangeInPlan", resourceCulture);

        internal static string TestFlow_PlanText => ResourceManager.GetString("TestFlow_PlanText", resourceCulture);

        internal static string TestFlow_PurchaseLicence => ResourceManager.GetString("TestFlow_PurchaseLicence", resourceCulture);

        internal static string TestFlow_StarterMode => ResourceManager.GetString("TestFlow_StarterMode", resourceCulture);

        internal static string TestFlow_SystemDateChange => ResourceManager.GetString("TestFlow_SystemDateChange", resourceCulture);

        internal static string TestFlow_TrailExpiredValidation => ResourceManager.GetString("TestFlow_TrailExpiredValidation", resourceCulture);

        internal static string TestFlow_TrailExpiredValidation_USB => ResourceManager.GetString("TestFlow_TrailExpiredValidation_USB", resourceCulture);

        internal static string TestFlow_TrialRemainingDays => ResourceManager.GetString("TestFlow_TrialRemainingDays", resourceCulture);

        internal static string TestFlow_UnauthorizeUser => ResourceManager.GetString("TestFlow_UnauthorizeUser", resourceCulture);

        internal static string TestFlow_Uploading_Text => ResourceManager.GetString("TestFlow_Uploading_Text", resourceCulture);

        internal static global::System.Drawing.Bitmap TestFlowAboutLogo => (global::System.Drawing.Bitmap)ResourceManager.GetObject("TestFlowAboutLogo", resourceCulture);

        internal static string TestFlowBrowserText => ResourceManager.GetString("TestFlowBrowserText", resourceCulture);

        internal static string TestFlowErrorBadRequest => ResourceManager.GetString("TestFlowErrorBadRequest", resourceCulture);

        internal static string TestFlowErrorCode => ResourceManager.GetString("TestFlowErrorCode", resourceCulture);

        internal static string TestFlowErrorNotFound => ResourceManager.GetString("TestFlowErrorNotFound", resourceCulture);

        internal static string TestFlowErrorUnauthorized => ResourceManager.GetString("TestFlowErrorUnauthorized", resourceCulture);

        internal static string TestFlowServerDown => ResourceManager.GetString("TestFlowServerDown", resourceCulture);

        internal static string TestFlowServerDownLoggedIn => ResourceManager.GetString("TestFlowServerDownLoggedIn", resourceCulture);

        internal static string TestFlowText => ResourceManager.GetString("TestFlowText", resourceCulture);

        internal static string Title => ResourceManager.GetString("Title", resourceCulture);

        internal static string Type => ResourceManager.GetString("Type", resourceCulture);

        internal static global::System.Drawing.Point UnitListLocation => (global::System.Drawing.Point)ResourceManager.GetObject("UnitListLocation", resourceCulture);

        internal static string UnitModel => ResourceManager.GetString("UnitModel", resourceCulture);

        internal static string Untitled => ResourceManager.GetString("Untitled", resourceCulture);

        internal static string Upload => ResourceManager.GetString("Upload", resourceCulture);

        internal static string UploadResultsSucceeded => ResourceManager.GetString("UploadResultsSucceeded", resourceCulture);

        internal static string Url => ResourceManager.GetString("Url", resourceCulture);

        internal static global::System.Drawing.Point UsageAnalyticLinkLocation => (global::System.Drawing.Point)ResourceManager.GetObject("UsageAnalyticLinkLocation", resourceCulture);

        internal static global::System.Drawing.Size UsageAnalyticsLabel => (global::System.Drawing.Size)ResourceManager.GetObject("UsageAnalyticsLabel", resourceCulture);

        internal static string USBActivated => ResourceManager.GetString("USBActivated", resourceCulture);

        internal static string UserName => ResourceManager.GetString("UserName", resourceCulture);

        internal static string Value => ResourceManager.GetString("Value", resourceCulture);

        internal static string Warning => ResourceManager.GetString("Warning", resourceCulture);

        internal static string WelcomeText => ResourceManager.GetString("WelcomeText", resourceCulture);

        internal static string WorstLoss => ResourceManager.GetString("WorstLoss", resourceCulture);

        internal static string Yes => ResourceManager.GetString("Yes", resourceCulture);

        internal static string YesToAll => ResourceManager.GetString("YesToAll", resourceCulture);

    }
}
