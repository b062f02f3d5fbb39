namespace Ralsanex.FastReporter.OlmPlug.Properties
{
    /// <summary>
    /// The iOLM plug-in's user settings: the columns, views and options of the element and section table, the fiber,
    /// cable and FTTx views, the OLM toolbar, the custom element and configuration dialogs, the export and validator
    /// folders and the default wavelengths. Written for the names the plug-in reads (as 168's Settings.cs), as the
    /// generated Settings.Designer.cs is not in the tree.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool AdvanceThresholdsFromSettings
        {
            get { return (bool)this["AdvanceThresholdsFromSettings"]; }
            set { this["AdvanceThresholdsFromSettings"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int ApplyConfigDialogNameColWidth
        {
            get { return (int)this["ApplyConfigDialogNameColWidth"]; }
            set { this["ApplyConfigDialogNameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("100")]
        public int ApplyConfigDialogPortColWidth
        {
            get { return (int)this["ApplyConfigDialogPortColWidth"]; }
            set { this["ApplyConfigDialogPortColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("100")]
        public int ApplyConfigDialogVisualClueColWidth
        {
            get { return (int)this["ApplyConfigDialogVisualClueColWidth"]; }
            set { this["ApplyConfigDialogVisualClueColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool CableView
        {
            get { return (bool)this["CableView"]; }
            set { this["CableView"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int CustomElementBasicTypeColWidth
        {
            get { return (int)this["CustomElementBasicTypeColWidth"]; }
            set { this["CustomElementBasicTypeColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point CustomElementDialogLocation
        {
            get { return (global::System.Drawing.Point)this["CustomElementDialogLocation"]; }
            set { this["CustomElementDialogLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string CustomElementIconLocation
        {
            get { return (string)this["CustomElementIconLocation"]; }
            set { this["CustomElementIconLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int CustomElementNameColWidth
        {
            get { return (int)this["CustomElementNameColWidth"]; }
            set { this["CustomElementNameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int CustomElementSortColumIndex
        {
            get { return (int)this["CustomElementSortColumIndex"]; }
            set { this["CustomElementSortColumIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string CustomElementSortType
        {
            get { return (string)this["CustomElementSortType"]; }
            set { this["CustomElementSortType"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>1310</string><string>1550</string></ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection DefaultSMWavelengths
        {
            get { return (global::System.Collections.Specialized.StringCollection)this["DefaultSMWavelengths"]; }
            set { this["DefaultSMWavelengths"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>1310</string><string>1550</string></ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection DefaultWavelengths
        {
            get { return (global::System.Collections.Specialized.StringCollection)this["DefaultWavelengths"]; }
            set { this["DefaultWavelengths"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayAttnuation
        {
            get { return (bool)this["DisplayAttnuation"]; }
            set { this["DisplayAttnuation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool DisplayBidirDetails
        {
            get { return (bool)this["DisplayBidirDetails"]; }
            set { this["DisplayBidirDetails"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayCreateBidirDialog
        {
            get { return (bool)this["DisplayCreateBidirDialog"]; }
            set { this["DisplayCreateBidirDialog"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayElementLoss
        {
            get { return (bool)this["DisplayElementLoss"]; }
            set { this["DisplayElementLoss"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool DisplayElementOrSectionStatistics
        {
            get { return (bool)this["DisplayElementOrSectionStatistics"]; }
            set { this["DisplayElementOrSectionStatistics"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string DisplayElementType
        {
            get { return (string)this["DisplayElementType"]; }
            set { this["DisplayElementType"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayElements
        {
            get { return (bool)this["DisplayElements"]; }
            set { this["DisplayElements"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool DisplayFailElements
        {
            get { return (bool)this["DisplayFailElements"]; }
            set { this["DisplayFailElements"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool DisplayFiberStatistics
        {
            get { return (bool)this["DisplayFiberStatistics"]; }
            set { this["DisplayFiberStatistics"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool DisplayGroup
        {
            get { return (bool)this["DisplayGroup"]; }
            set { this["DisplayGroup"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayIcons
        {
            get { return (bool)this["DisplayIcons"]; }
            set { this["DisplayIcons"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayLength
        {
            get { return (bool)this["DisplayLength"]; }
            set { this["DisplayLength"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayPosition
        {
            get { return (bool)this["DisplayPosition"]; }
            set { this["DisplayPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayRelfectance
        {
            get { return (bool)this["DisplayRelfectance"]; }
            set { this["DisplayRelfectance"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplaySectionLoss
        {
            get { return (bool)this["DisplaySectionLoss"]; }
            set { this["DisplaySectionLoss"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplaySections
        {
            get { return (bool)this["DisplaySections"]; }
            set { this["DisplaySections"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool DisplayViewSectionLengthIcon
        {
            get { return (bool)this["DisplayViewSectionLengthIcon"]; }
            set { this["DisplayViewSectionLengthIcon"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ExportFilePath
        {
            get { return (string)this["ExportFilePath"]; }
            set { this["ExportFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool FTTxView
        {
            get { return (bool)this["FTTxView"]; }
            set { this["FTTxView"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool FiberView
        {
            get { return (bool)this["FiberView"]; }
            set { this["FiberView"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string SORSeletedPort
        {
            get { return (string)this["SORSeletedPort"]; }
            set { this["SORSeletedPort"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string SelectedPort
        {
            get { return (string)this["SelectedPort"]; }
            set { this["SelectedPort"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowDiagnosticsColumn
        {
            get { return (bool)this["ShowDiagnosticsColumn"]; }
            set { this["ShowDiagnosticsColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowDirectionColumn
        {
            get { return (bool)this["ShowDirectionColumn"]; }
            set { this["ShowDirectionColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowElementsAfterB
        {
            get { return (bool)this["ShowElementsAfterB"]; }
            set { this["ShowElementsAfterB"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowElementsBeforeA
        {
            get { return (bool)this["ShowElementsBeforeA"]; }
            set { this["ShowElementsBeforeA"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowIdentifiersColumn
        {
            get { return (bool)this["ShowIdentifiersColumn"]; }
            set { this["ShowIdentifiersColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowResultsColumn
        {
            get { return (bool)this["ShowResultsColumn"]; }
            set { this["ShowResultsColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowStatusColumn
        {
            get { return (bool)this["ShowStatusColumn"]; }
            set { this["ShowStatusColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowWavelengthColumn
        {
            get { return (bool)this["ShowWavelengthColumn"]; }
            set { this["ShowWavelengthColumn"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle StandardOTDRViewSizeandLocation
        {
            get { return (global::System.Drawing.Rectangle)this["StandardOTDRViewSizeandLocation"]; }
            set { this["StandardOTDRViewSizeandLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ValidatorFilePath
        {
            get { return (string)this["ValidatorFilePath"]; }
            set { this["ValidatorFilePath"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ViewSection
        {
            get { return (bool)this["ViewSection"]; }
            set { this["ViewSection"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point olmToolBarLocation
        {
            get { return (global::System.Drawing.Point)this["olmToolBarLocation"]; }
            set { this["olmToolBarLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point olmToolBarLocationDefault
        {
            get { return (global::System.Drawing.Point)this["olmToolBarLocationDefault"]; }
            set { this["olmToolBarLocationDefault"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool olmToolBarVisible
        {
            get { return (bool)this["olmToolBarVisible"]; }
            set { this["olmToolBarVisible"] = value; }
        }
    }
}
