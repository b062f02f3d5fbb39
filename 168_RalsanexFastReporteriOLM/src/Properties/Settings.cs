// The iOLM plug-in (157) reads and saves the partial load activation count kept in these settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Ralsanex.FastReporter.OlmPlug")]

namespace Ralsanex.FastReporter.iOLM.Properties
{
    /// <summary>
    /// The configuration dialog's user settings (ApplyConfigurationDialog reads and saves them): its place and size, the
    /// widths and sort order of its list, and the folder configurations are imported from. Written for the names the
    /// dialog uses, as the generated Settings.Designer.cs is not in the tree.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point ApplyConfigurationDialogLocation
        {
            get { return (global::System.Drawing.Point)this["ApplyConfigurationDialogLocation"]; }
            set { this["ApplyConfigurationDialogLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("700, 450")]
        public global::System.Drawing.Size ApplyConfigurationDialogSize
        {
            get { return (global::System.Drawing.Size)this["ApplyConfigurationDialogSize"]; }
            set { this["ApplyConfigurationDialogSize"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ApplyConfigDialogSortType
        {
            get { return (string)this["ApplyConfigDialogSortType"]; }
            set { this["ApplyConfigDialogSortType"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int ApplyConfigDialogSortColumIndex
        {
            get { return (int)this["ApplyConfigDialogSortColumIndex"]; }
            set { this["ApplyConfigDialogSortColumIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("30")]
        public int ApplyConfigDialogVisualClueColWidth
        {
            get { return (int)this["ApplyConfigDialogVisualClueColWidth"]; }
            set { this["ApplyConfigDialogVisualClueColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int ApplyConfigDialogNameColWidth
        {
            get { return (int)this["ApplyConfigDialogNameColWidth"]; }
            set { this["ApplyConfigDialogNameColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int ApplyConfigDialogPortColWidth
        {
            get { return (int)this["ApplyConfigDialogPortColWidth"]; }
            set { this["ApplyConfigDialogPortColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int ApplyConfigDialogIdentifiersColWidth
        {
            get { return (int)this["ApplyConfigDialogIdentifiersColWidth"]; }
            set { this["ApplyConfigDialogIdentifiersColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("100")]
        public int ApplyConfigDialogSplitterRatioColWidth
        {
            get { return (int)this["ApplyConfigDialogSplitterRatioColWidth"]; }
            set { this["ApplyConfigDialogSplitterRatioColWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ApplyConfigurationImportPath
        {
            get { return (string)this["ApplyConfigurationImportPath"]; }
            set { this["ApplyConfigurationImportPath"] = value; }
        }

        /// <summary>How often the iOLM plug-in (157) has offered partial loading of large iOLM files.</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int iOLMFilePartialLoadActivationCount
        {
            get { return (int)this["iOLMFilePartialLoadActivationCount"]; }
            set { this["iOLMFilePartialLoadActivationCount"] = value; }
        }
    }
}
