namespace Ralsanex.Olm.Cuif.ApplicationLayer.Properties {
    /// <summary>
    /// The application's user settings (its Settings.Designer.cs is not in the tree), with the members and defaults the
    /// code reads: trial warning shown, distances in km, file functions on, report saving and the OTDR graph off (as the preferences restore them), the default test
    /// configuration selected, folders empty until the user picks them, the test configuration dialogs at their own size
    /// (the dialogs restore the saved size always, and Mono's Form does not hold a smaller one to its MinimumSize).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayStartupTrialWarning {
            get { return ((bool)(this["DisplayStartupTrialWarning"])); }
            set { this["DisplayStartupTrialWarning"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("km")]
        public global::Ralsanex.Kernos.Unit DistanceUnit {
            get { return ((global::Ralsanex.Kernos.Unit)(this["DistanceUnit"])); }
            set { this["DistanceUnit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableExportSOR {
            get { return ((bool)(this["EnableExportSOR"])); }
            set { this["EnableExportSOR"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableFileFunctionality {
            get { return ((bool)(this["EnableFileFunctionality"])); }
            set { this["EnableFileFunctionality"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableOTDRGraphic {
            get { return ((bool)(this["EnableOTDRGraphic"])); }
            set { this["EnableOTDRGraphic"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableReportSaving {
            get { return ((bool)(this["EnableReportSaving"])); }
            set { this["EnableReportSaving"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableSoundNotifications {
            get { return ((bool)(this["EnableSoundNotifications"])); }
            set { this["EnableSoundNotifications"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportPath {
            get { return ((string)(this["ExportPath"])); }
            set { this["ExportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImportPath {
            get { return ((string)(this["ImportPath"])); }
            set { this["ImportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileOpenAndSaveAsPath {
            get { return ((string)(this["FileOpenAndSaveAsPath"])); }
            set { this["FileOpenAndSaveAsPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileSavePath {
            get { return ((string)(this["FileSavePath"])); }
            set { this["FileSavePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportSavePath {
            get { return ((string)(this["ReportSavePath"])); }
            set { this["ReportSavePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int FileName_Identifiers_Order {
            get { return ((int)(this["FileName_Identifiers_Order"])); }
            set { this["FileName_Identifiers_Order"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FileName_Identifiers_Visible {
            get { return ((bool)(this["FileName_Identifiers_Visible"])); }
            set { this["FileName_Identifiers_Visible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int FileName_JobId_Order {
            get { return ((int)(this["FileName_JobId_Order"])); }
            set { this["FileName_JobId_Order"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FileName_JobId_Visible {
            get { return ((bool)(this["FileName_JobId_Visible"])); }
            set { this["FileName_JobId_Visible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int FileName_Wavelengths_Order {
            get { return ((int)(this["FileName_Wavelengths_Order"])); }
            set { this["FileName_Wavelengths_Order"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FileName_Wavelengths_Visible {
            get { return ((bool)(this["FileName_Wavelengths_Visible"])); }
            set { this["FileName_Wavelengths_Visible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Comments {
            get { return ((string)(this["Comments"])); }
            set { this["Comments"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Company {
            get { return ((string)(this["Company"])); }
            set { this["Company"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Customer {
            get { return ((string)(this["Customer"])); }
            set { this["Customer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string JobId {
            get { return ((string)(this["JobId"])); }
            set { this["JobId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Operator {
            get { return ((string)(this["Operator"])); }
            set { this["Operator"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ManageSortAscending {
            get { return ((bool)(this["ManageSortAscending"])); }
            set { this["ManageSortAscending"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ManageSortColumn {
            get { return ((string)(this["ManageSortColumn"])); }
            set { this["ManageSortColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SelectSortAscending {
            get { return ((bool)(this["SelectSortAscending"])); }
            set { this["SelectSortAscending"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectSortColumn {
            get { return ((string)(this["SelectSortColumn"])); }
            set { this["SelectSortColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Xml.XmlDocument PreferenceCustomIDList {
            get { return ((global::System.Xml.XmlDocument)(this["PreferenceCustomIDList"])); }
            set { this["PreferenceCustomIDList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSetup")]
        public string SelectedFile {
            get { return ((string)(this["SelectedFile"])); }
            set { this["SelectedFile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point TestConfigManagementDialogLocation {
            get { return ((global::System.Drawing.Point)(this["TestConfigManagementDialogLocation"])); }
            set { this["TestConfigManagementDialogLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 350")]
        public global::System.Drawing.Size TestConfigManagementDialogSize {
            get { return ((global::System.Drawing.Size)(this["TestConfigManagementDialogSize"])); }
            set { this["TestConfigManagementDialogSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point TestConfigSelectionDialogLocation {
            get { return ((global::System.Drawing.Point)(this["TestConfigSelectionDialogLocation"])); }
            set { this["TestConfigSelectionDialogLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("525, 388")]
        public global::System.Drawing.Size TestConfigSelectionDialogSize {
            get { return ((global::System.Drawing.Size)(this["TestConfigSelectionDialogSize"])); }
            set { this["TestConfigSelectionDialogSize"] = value; }
        }
    }
}
