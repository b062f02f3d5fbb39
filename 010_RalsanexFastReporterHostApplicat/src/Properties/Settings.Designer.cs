// The host's application settings (the generated Settings.Designer.cs is not in the tree): the names MainForm and its
// services read and write, typed as their callers use them, with the plainest defaults a first start needs. The
// sign-in and web addresses point at this machine (the refusing stand-in of stubs/FastReporter.SignInServer).
namespace Ralsanex.FastReporter.HostApplication.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Mono writes a setting still at its default as an empty value, which a string setting then reads back as ""
        // (JobFileExtension, the web addresses): such values are handed their default again so that it is written.
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
            {
                // Reading the value first is what marks it as the default.
                if (value.Property.PropertyType == typeof(string) && value.PropertyValue != null && value.UsingDefaultValue)
                    value.PropertyValue = value.PropertyValue;
            }
            base.OnSettingsSaving(sender, e);
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowSeparateReportGeneration
        {
            get { return ((bool)(this["AllowSeparateReportGeneration"])); }
            set { this["AllowSeparateReportGeneration"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplicationReportPath
        {
            get { return ((string)(this["ApplicationReportPath"])); }
            set { this["ApplicationReportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplyJobComplianceDialogSort
        {
            get { return ((string)(this["ApplyJobComplianceDialogSort"])); }
            set { this["ApplyJobComplianceDialogSort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AssignFiberIDAutomatically
        {
            get { return ((bool)(this["AssignFiberIDAutomatically"])); }
            set { this["AssignFiberIDAutomatically"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoDocIdentifiersBy
        {
            get { return ((string)(this["AutoDocIdentifiersBy"])); }
            set { this["AutoDocIdentifiersBy"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point AutoDocumentationTool_Location
        {
            get { return ((global::System.Drawing.Point)(this["AutoDocumentationTool_Location"])); }
            set { this["AutoDocumentationTool_Location"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkByFileName
        {
            get { return ((bool)(this["checkByFileName"])); }
            set { this["checkByFileName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkByIdentifiers
        {
            get { return ((bool)(this["checkByIdentifiers"])); }
            set { this["checkByIdentifiers"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList CheckOutFiles
        {
            get { return ((global::System.Collections.ArrayList)(this["CheckOutFiles"])); }
            set { this["CheckOutFiles"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChkViewerState
        {
            get { return ((bool)(this["ChkViewerState"])); }
            set { this["ChkViewerState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CollectData
        {
            get { return ((bool)(this["CollectData"])); }
            set { this["CollectData"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList CommonFieldList
        {
            get { return ((global::System.Collections.ArrayList)(this["CommonFieldList"])); }
            set { this["CommonFieldList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ComplianceDeleteSortColumn
        {
            get { return ((int)(this["ComplianceDeleteSortColumn"])); }
            set { this["ComplianceDeleteSortColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ComplianceDeleteSortOrder
        {
            get { return ((bool)(this["ComplianceDeleteSortOrder"])); }
            set { this["ComplianceDeleteSortOrder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ComplianceExportSortColumn
        {
            get { return ((int)(this["ComplianceExportSortColumn"])); }
            set { this["ComplianceExportSortColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ComplianceExportSortOrder
        {
            get { return ((bool)(this["ComplianceExportSortOrder"])); }
            set { this["ComplianceExportSortOrder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CountFile
        {
            get { return ((int)(this["CountFile"])); }
            set { this["CountFile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CountTimeFile
        {
            get { return ((int)(this["CountTimeFile"])); }
            set { this["CountTimeFile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultProjectTemplate
        {
            get { return ((string)(this["DefaultProjectTemplate"])); }
            set { this["DefaultProjectTemplate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayProjectTemplateFilename
        {
            get { return ((bool)(this["DisplayProjectTemplateFilename"])); }
            set { this["DisplayProjectTemplateFilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayStartupTrialWarning
        {
            get { return ((bool)(this["DisplayStartupTrialWarning"])); }
            set { this["DisplayStartupTrialWarning"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayWebInGraphic
        {
            get { return ((bool)(this["DisplayWebInGraphic"])); }
            set { this["DisplayWebInGraphic"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("km")]
        public global::Ralsanex.Kernos.Unit DistanceUnit
        {
            get { return ((global::Ralsanex.Kernos.Unit)(this["DistanceUnit"])); }
            set { this["DistanceUnit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DORLEREX_Exchange_IsLoggedIn
        {
            get { return ((bool)(this["DORLEREX_Exchange_IsLoggedIn"])); }
            set { this["DORLEREX_Exchange_IsLoggedIn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime DORLEREX_Exchange_LastLoginDate
        {
            get { return ((global::System.DateTime)(this["DORLEREX_Exchange_LastLoginDate"])); }
            set { this["DORLEREX_Exchange_LastLoginDate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastOrganization
        {
            get { return ((string)(this["DORLEREX_Exchange_LastOrganization"])); }
            set { this["DORLEREX_Exchange_LastOrganization"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastRefreshToken
        {
            get { return ((string)(this["DORLEREX_Exchange_LastRefreshToken"])); }
            set { this["DORLEREX_Exchange_LastRefreshToken"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Member")]
        public global::Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi.DorlerexExchangeRole DORLEREX_Exchange_LastRole
        {
            get { return ((global::Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi.DorlerexExchangeRole)(this["DORLEREX_Exchange_LastRole"])); }
            set { this["DORLEREX_Exchange_LastRole"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastSelectedOrganizationId
        {
            get { return ((string)(this["DORLEREX_Exchange_LastSelectedOrganizationId"])); }
            set { this["DORLEREX_Exchange_LastSelectedOrganizationId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastSelectedWorkspaceId
        {
            get { return ((string)(this["DORLEREX_Exchange_LastSelectedWorkspaceId"])); }
            set { this["DORLEREX_Exchange_LastSelectedWorkspaceId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastToken
        {
            get { return ((string)(this["DORLEREX_Exchange_LastToken"])); }
            set { this["DORLEREX_Exchange_LastToken"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime DORLEREX_Exchange_LastTokenDate
        {
            get { return ((global::System.DateTime)(this["DORLEREX_Exchange_LastTokenDate"])); }
            set { this["DORLEREX_Exchange_LastTokenDate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DORLEREX_Exchange_LastTokenExpirationSeconds
        {
            get { return ((int)(this["DORLEREX_Exchange_LastTokenExpirationSeconds"])); }
            set { this["DORLEREX_Exchange_LastTokenExpirationSeconds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastUserEmail
        {
            get { return ((string)(this["DORLEREX_Exchange_LastUserEmail"])); }
            set { this["DORLEREX_Exchange_LastUserEmail"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastUserId
        {
            get { return ((string)(this["DORLEREX_Exchange_LastUserId"])); }
            set { this["DORLEREX_Exchange_LastUserId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastUserName
        {
            get { return ((string)(this["DORLEREX_Exchange_LastUserName"])); }
            set { this["DORLEREX_Exchange_LastUserName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastWorkSpace
        {
            get { return ((string)(this["DORLEREX_Exchange_LastWorkSpace"])); }
            set { this["DORLEREX_Exchange_LastWorkSpace"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DORLEREX_Exchange_LastWorkspaceFullParentDisplayName
        {
            get { return ((string)(this["DORLEREX_Exchange_LastWorkspaceFullParentDisplayName"])); }
            set { this["DORLEREX_Exchange_LastWorkspaceFullParentDisplayName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DORLEREX_Exchange_Mode
        {
            get { return ((bool)(this["DORLEREX_Exchange_Mode"])); }
            set { this["DORLEREX_Exchange_Mode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DORLEREX_Exchange_ModeV2
        {
            get { return ((bool)(this["DORLEREX_Exchange_ModeV2"])); }
            set { this["DORLEREX_Exchange_ModeV2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int DORLEREX_Exchange_OfflineModeDays
        {
            get { return ((int)(this["DORLEREX_Exchange_OfflineModeDays"])); }
            set { this["DORLEREX_Exchange_OfflineModeDays"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/exchange-qa")]
        public string DORLEREX_Exchange_QAServerUrl
        {
            get { return ((string)(this["DORLEREX_Exchange_QAServerUrl"])); }
            set { this["DORLEREX_Exchange_QAServerUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/exchange")]
        public string DORLEREX_Exchange_ServerUrl
        {
            get { return ((string)(this["DORLEREX_Exchange_ServerUrl"])); }
            set { this["DORLEREX_Exchange_ServerUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList DuplicateColumnNames
        {
            get { return ((global::System.Collections.ArrayList)(this["DuplicateColumnNames"])); }
            set { this["DuplicateColumnNames"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList DuplicateColumnsWidth
        {
            get { return ((global::System.Collections.ArrayList)(this["DuplicateColumnsWidth"])); }
            set { this["DuplicateColumnsWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point DuplicatedMeasurementsToolFormLocation
        {
            get { return ((global::System.Drawing.Point)(this["DuplicatedMeasurementsToolFormLocation"])); }
            set { this["DuplicatedMeasurementsToolFormLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size DuplicatedMeasurementsToolFormSize
        {
            get { return ((global::System.Drawing.Size)(this["DuplicatedMeasurementsToolFormSize"])); }
            set { this["DuplicatedMeasurementsToolFormSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DuplicateSortColumnIndex
        {
            get { return ((int)(this["DuplicateSortColumnIndex"])); }
            set { this["DuplicateSortColumnIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DuplicateSortType
        {
            get { return ((string)(this["DuplicateSortType"])); }
            set { this["DuplicateSortType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ECAutomaticLogin
        {
            get { return ((bool)(this["ECAutomaticLogin"])); }
            set { this["ECAutomaticLogin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportFilePath
        {
            get { return ((string)(this["ExportFilePath"])); }
            set { this["ExportFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ExportFilterIndex
        {
            get { return ((int)(this["ExportFilterIndex"])); }
            set { this["ExportFilterIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportToTextPath
        {
            get { return ((string)(this["ExportToTextPath"])); }
            set { this["ExportToTextPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FiberIDPrefix
        {
            get { return ((string)(this["FiberIDPrefix"])); }
            set { this["FiberIDPrefix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("001")]
        public string FiberIDSuffix
        {
            get { return ((string)(this["FiberIDSuffix"])); }
            set { this["FiberIDSuffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FileExistedCount
        {
            get { return ((int)(this["FileExistedCount"])); }
            set { this["FileExistedCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList FIPFieldList
        {
            get { return ((global::System.Collections.ArrayList)(this["FIPFieldList"])); }
            set { this["FIPFieldList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideRestrictedFuncionalities
        {
            get { return ((bool)(this["HideRestrictedFuncionalities"])); }
            set { this["HideRestrictedFuncionalities"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Increment
        {
            get { return ((int)(this["Increment"])); }
            set { this["Increment"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isECBrowserVisible
        {
            get { return ((bool)(this["isECBrowserVisible"])); }
            set { this["isECBrowserVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string JobComplianceTemplateImportPath
        {
            get { return ((string)(this["JobComplianceTemplateImportPath"])); }
            set { this["JobComplianceTemplateImportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("*.json")]
        public string JobFileExtension
        {
            get { return ((string)(this["JobFileExtension"])); }
            set { this["JobFileExtension"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string JobValidatorProjectFilePath
        {
            get { return ((string)(this["JobValidatorProjectFilePath"])); }
            set { this["JobValidatorProjectFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime LastVersionCheck
        {
            get { return ((global::System.DateTime)(this["LastVersionCheck"])); }
            set { this["LastVersionCheck"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/latest-version")]
        public string LatestVersionURL
        {
            get { return ((string)(this["LatestVersionURL"])); }
            set { this["LatestVersionURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MainFormLocation
        {
            get { return ((global::System.Drawing.Point)(this["MainFormLocation"])); }
            set { this["MainFormLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MainFormSize
        {
            get { return ((global::System.Drawing.Size)(this["MainFormSize"])); }
            set { this["MainFormSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Maximized")]
        public global::System.Windows.Forms.FormWindowState MainFormState
        {
            get { return ((global::System.Windows.Forms.FormWindowState)(this["MainFormState"])); }
            set { this["MainFormState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MatchedFileWindowStateBroadband
        {
            get { return ((bool)(this["MatchedFileWindowStateBroadband"])); }
            set { this["MatchedFileWindowStateBroadband"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList MRUFilesList
        {
            get { return ((global::System.Collections.ArrayList)(this["MRUFilesList"])); }
            set { this["MRUFilesList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MRUFilesListCapacity
        {
            get { return ((int)(this["MRUFilesListCapacity"])); }
            set { this["MRUFilesListCapacity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList MRULocationsList
        {
            get { return ((global::System.Collections.ArrayList)(this["MRULocationsList"])); }
            set { this["MRULocationsList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MRULocationsListCapacity
        {
            get { return ((int)(this["MRULocationsListCapacity"])); }
            set { this["MRULocationsListCapacity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MRUProjectListCapacity
        {
            get { return ((int)(this["MRUProjectListCapacity"])); }
            set { this["MRUProjectListCapacity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList MRUProjectsList
        {
            get { return ((global::System.Collections.ArrayList)(this["MRUProjectsList"])); }
            set { this["MRUProjectsList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList MRURecentJobValidatorTemplateList
        {
            get { return ((global::System.Collections.ArrayList)(this["MRURecentJobValidatorTemplateList"])); }
            set { this["MRURecentJobValidatorTemplateList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MRURecentJobValidatorTemplateListCapacity
        {
            get { return ((int)(this["MRURecentJobValidatorTemplateListCapacity"])); }
            set { this["MRURecentJobValidatorTemplateListCapacity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList MRURecentReportList
        {
            get { return ((global::System.Collections.ArrayList)(this["MRURecentReportList"])); }
            set { this["MRURecentReportList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MRURecentReportListCapacity
        {
            get { return ((int)(this["MRURecentReportListCapacity"])); }
            set { this["MRURecentReportListCapacity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int NumberOfDigits
        {
            get { return ((int)(this["NumberOfDigits"])); }
            set { this["NumberOfDigits"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OpenFilePath
        {
            get { return ((string)(this["OpenFilePath"])); }
            set { this["OpenFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpenNewBrowser
        {
            get { return ((bool)(this["OpenNewBrowser"])); }
            set { this["OpenNewBrowser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password
        {
            get { return ((string)(this["Password"])); }
            set { this["Password"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList PPMFieldList
        {
            get { return ((global::System.Collections.ArrayList)(this["PPMFieldList"])); }
            set { this["PPMFieldList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string QatLayout
        {
            get { return ((string)(this["QatLayout"])); }
            set { this["QatLayout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecentSelectedJobComplianceTemplate
        {
            get { return ((string)(this["RecentSelectedJobComplianceTemplate"])); }
            set { this["RecentSelectedJobComplianceTemplate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberCredentials
        {
            get { return ((bool)(this["RememberCredentials"])); }
            set { this["RememberCredentials"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberReportSettings
        {
            get { return ((bool)(this["RememberReportSettings"])); }
            set { this["RememberReportSettings"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size ReportBrowserSize
        {
            get { return ((global::System.Drawing.Size)(this["ReportBrowserSize"])); }
            set { this["ReportBrowserSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection ReportFolderInclusionList
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["ReportFolderInclusionList"])); }
            set { this["ReportFolderInclusionList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportTemplate
        {
            get { return ((string)(this["ReportTemplate"])); }
            set { this["ReportTemplate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UP")]
        public string RibbonBarState
        {
            get { return ((string)(this["RibbonBarState"])); }
            set { this["RibbonBarState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SelectSameDate
        {
            get { return ((bool)(this["SelectSameDate"])); }
            set { this["SelectSameDate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SelectSameIdentifiers
        {
            get { return ((bool)(this["SelectSameIdentifiers"])); }
            set { this["SelectSameIdentifiers"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SelectSameStatus
        {
            get { return ((bool)(this["SelectSameStatus"])); }
            set { this["SelectSameStatus"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SelectSameType
        {
            get { return ((bool)(this["SelectSameType"])); }
            set { this["SelectSameType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowNotificationForNewFR
        {
            get { return ((bool)(this["ShowNotificationForNewFR"])); }
            set { this["ShowNotificationForNewFR"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowSoftwareCustomizationWizard
        {
            get { return ((bool)(this["ShowSoftwareCustomizationWizard"])); }
            set { this["ShowSoftwareCustomizationWizard"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowTemplateType
        {
            get { return ((bool)(this["ShowTemplateType"])); }
            set { this["ShowTemplateType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowTimeDiff
        {
            get { return ((bool)(this["ShowTimeDiff"])); }
            set { this["ShowTimeDiff"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowVisualClue
        {
            get { return ((bool)(this["ShowVisualClue"])); }
            set { this["ShowVisualClue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TemplateType
        {
            get { return ((string)(this["TemplateType"])); }
            set { this["TemplateType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_AccessToken
        {
            get { return ((string)(this["TestFlow_AccessToken"])); }
            set { this["TestFlow_AccessToken"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_ClientId
        {
            get { return ((string)(this["TestFlow_ClientId"])); }
            set { this["TestFlow_ClientId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_ClientName
        {
            get { return ((string)(this["TestFlow_ClientName"])); }
            set { this["TestFlow_ClientName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_clientSecret
        {
            get { return ((string)(this["TestFlow_clientSecret"])); }
            set { this["TestFlow_clientSecret"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("oauth2/deregister")]
        public string TestFlow_DeRegisterSessionURL
        {
            get { return ((string)(this["TestFlow_DeRegisterSessionURL"])); }
            set { this["TestFlow_DeRegisterSessionURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("oauth2/register")]
        public string TestFlow_DynamicClientRegistrationServerAddress
        {
            get { return ((string)(this["TestFlow_DynamicClientRegistrationServerAddress"])); }
            set { this["TestFlow_DynamicClientRegistrationServerAddress"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_ExpireIn
        {
            get { return ((string)(this["TestFlow_ExpireIn"])); }
            set { this["TestFlow_ExpireIn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_ExportJobFilePath
        {
            get { return ((string)(this["TestFlow_ExportJobFilePath"])); }
            set { this["TestFlow_ExportJobFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_FirstName
        {
            get { return ((string)(this["TestFlow_FirstName"])); }
            set { this["TestFlow_FirstName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_IdToken
        {
            get { return ((string)(this["TestFlow_IdToken"])); }
            set { this["TestFlow_IdToken"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestFlow_IsAdmin
        {
            get { return ((bool)(this["TestFlow_IsAdmin"])); }
            set { this["TestFlow_IsAdmin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestFlow_IsLogIn
        {
            get { return ((bool)(this["TestFlow_IsLogIn"])); }
            set { this["TestFlow_IsLogIn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestFlow_IsLogOut
        {
            get { return ((bool)(this["TestFlow_IsLogOut"])); }
            set { this["TestFlow_IsLogOut"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestFlow_JobEdit
        {
            get { return ((bool)(this["TestFlow_JobEdit"])); }
            set { this["TestFlow_JobEdit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TestFlow_LastAccountIndex
        {
            get { return ((int)(this["TestFlow_LastAccountIndex"])); }
            set { this["TestFlow_LastAccountIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_LastAccountUsed
        {
            get { return ((string)(this["TestFlow_LastAccountUsed"])); }
            set { this["TestFlow_LastAccountUsed"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_LastLoggedInUserName
        {
            get { return ((string)(this["TestFlow_LastLoggedInUserName"])); }
            set { this["TestFlow_LastLoggedInUserName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime TestFlow_LastLoginTime
        {
            get { return ((global::System.DateTime)(this["TestFlow_LastLoginTime"])); }
            set { this["TestFlow_LastLoginTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_LastName
        {
            get { return ((string)(this["TestFlow_LastName"])); }
            set { this["TestFlow_LastName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_LastPlanDisplayName
        {
            get { return ((string)(this["TestFlow_LastPlanDisplayName"])); }
            set { this["TestFlow_LastPlanDisplayName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_Mode
        {
            get { return ((string)(this["TestFlow_Mode"])); }
            set { this["TestFlow_Mode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/password")]
        public string TestFlow_PasswordURL
        {
            get { return ((string)(this["TestFlow_PasswordURL"])); }
            set { this["TestFlow_PasswordURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/purchase")]
        public string TestFlow_PurchaseLicenseURL
        {
            get { return ((string)(this["TestFlow_PurchaseLicenseURL"])); }
            set { this["TestFlow_PurchaseLicenseURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/signin")]
        public string TestFlow_RedirectUri
        {
            get { return ((string)(this["TestFlow_RedirectUri"])); }
            set { this["TestFlow_RedirectUri"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_RefreshToken
        {
            get { return ((string)(this["TestFlow_RefreshToken"])); }
            set { this["TestFlow_RefreshToken"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/register")]
        public string TestFlow_RegisterURL
        {
            get { return ((string)(this["TestFlow_RegisterURL"])); }
            set { this["TestFlow_RegisterURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestFlow_RememberMe
        {
            get { return ((bool)(this["TestFlow_RememberMe"])); }
            set { this["TestFlow_RememberMe"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_SelectedAccountName
        {
            get { return ((string)(this["TestFlow_SelectedAccountName"])); }
            set { this["TestFlow_SelectedAccountName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719")]
        public string TestFlow_ServerUrl
        {
            get { return ((string)(this["TestFlow_ServerUrl"])); }
            set { this["TestFlow_ServerUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_SessionId
        {
            get { return ((string)(this["TestFlow_SessionId"])); }
            set { this["TestFlow_SessionId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FastReporter")]
        public string TestFlow_TempClientName
        {
            get { return ((string)(this["TestFlow_TempClientName"])); }
            set { this["TestFlow_TempClientName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719")]
        public string TestFlow_TMServiceURL
        {
            get { return ((string)(this["TestFlow_TMServiceURL"])); }
            set { this["TestFlow_TMServiceURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime TestFlow_TokenReceivedDateTime
        {
            get { return ((global::System.DateTime)(this["TestFlow_TokenReceivedDateTime"])); }
            set { this["TestFlow_TokenReceivedDateTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlow_Username
        {
            get { return ((string)(this["TestFlow_Username"])); }
            set { this["TestFlow_Username"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719")]
        public string TestFlow_WebUrl
        {
            get { return ((string)(this["TestFlow_WebUrl"])); }
            set { this["TestFlow_WebUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int testFlowAccountCount
        {
            get { return ((int)(this["testFlowAccountCount"])); }
            set { this["testFlowAccountCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719")]
        public string TestFlowBaseUrl
        {
            get { return ((string)(this["TestFlowBaseUrl"])); }
            set { this["TestFlowBaseUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestFlowLoginErrorMessage
        {
            get { return ((string)(this["TestFlowLoginErrorMessage"])); }
            set { this["TestFlowLoginErrorMessage"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719/announcements")]
        public string TestFlowNotificationURL
        {
            get { return ((string)(this["TestFlowNotificationURL"])); }
            set { this["TestFlowNotificationURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TestFlowServer
        {
            get { return ((int)(this["TestFlowServer"])); }
            set { this["TestFlowServer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList TestFlowServerName
        {
            get { return ((global::System.Collections.ArrayList)(this["TestFlowServerName"])); }
            set { this["TestFlowServerName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TFP
        {
            get { return ((string)(this["TFP"])); }
            set { this["TFP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TFUI
        {
            get { return ((string)(this["TFUI"])); }
            set { this["TFUI"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalTime")]
        public global::Ralsanex.FastReporter.ContractLayer.Enums.TimeFormat TimeFormat
        {
            get { return ((global::Ralsanex.FastReporter.ContractLayer.Enums.TimeFormat)(this["TimeFormat"])); }
            set { this["TimeFormat"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool toolStripDataTransferVisible
        {
            get { return ((bool)(this["toolStripDataTransferVisible"])); }
            set { this["toolStripDataTransferVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool toolstripMeasurementVisible
        {
            get { return ((bool)(this["toolstripMeasurementVisible"])); }
            set { this["toolstripMeasurementVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool toolStripStandardVisible
        {
            get { return ((bool)(this["toolStripStandardVisible"])); }
            set { this["toolStripStandardVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool toolStripZoomVisible
        {
            get { return ((bool)(this["toolStripZoomVisible"])); }
            set { this["toolStripZoomVisible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8720")]
        public string URL
        {
            get { return ((string)(this["URL"])); }
            set { this["URL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Use_DORLEREX_Exchange_QA
        {
            get { return ((bool)(this["Use_DORLEREX_Exchange_QA"])); }
            set { this["Use_DORLEREX_Exchange_QA"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Username
        {
            get { return ((string)(this["Username"])); }
            set { this["Username"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseSystemLanguage
        {
            get { return ((bool)(this["UseSystemLanguage"])); }
            set { this["UseSystemLanguage"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ViewECBrowserCloudOptions
        {
            get { return ((bool)(this["ViewECBrowserCloudOptions"])); }
            set { this["ViewECBrowserCloudOptions"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ViewECBrowserWindow1
        {
            get { return ((bool)(this["ViewECBrowserWindow1"])); }
            set { this["ViewECBrowserWindow1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewFilesWindow
        {
            get { return ((bool)(this["ViewFilesWindow"])); }
            set { this["ViewFilesWindow"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewIdentifierWindow
        {
            get { return ((bool)(this["ViewIdentifierWindow"])); }
            set { this["ViewIdentifierWindow"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewMatchedFilesWindow
        {
            get { return ((bool)(this["ViewMatchedFilesWindow"])); }
            set { this["ViewMatchedFilesWindow"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewMeasurementWindow
        {
            get { return ((bool)(this["ViewMeasurementWindow"])); }
            set { this["ViewMeasurementWindow"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ViewResultWindow
        {
            get { return ((bool)(this["ViewResultWindow"])); }
            set { this["ViewResultWindow"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("*")]
        public string VisibleClue
        {
            get { return ((string)(this["VisibleClue"])); }
            set { this["VisibleClue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8719")]
        public string WebURL
        {
            get { return ((string)(this["WebURL"])); }
            set { this["WebURL"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ZoomOption
        {
            get { return ((string)(this["ZoomOption"])); }
            set { this["ZoomOption"] = value; }
        }

    }
}
