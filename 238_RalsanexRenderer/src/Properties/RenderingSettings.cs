namespace Ralsanex.Renderer.Properties
{
    using System.Configuration;
    using System.Drawing;

    /// <summary>
    /// Fonts, colours and sizes of the renderer's labels and tables, application settings with these defaults.
    /// </summary>
    public sealed class RenderingSettings : ApplicationSettingsBase
    {
        private static readonly RenderingSettings defaultInstance = (RenderingSettings)Synchronized(new RenderingSettings());

        public static RenderingSettings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Tahoma")]
        public string FontFamily
        {
            get { return (string)this["FontFamily"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("8.25")]
        public float FontSize
        {
            get { return (float)this["FontSize"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("White")]
        public Color DefaultLabelBackColor
        {
            get { return (Color)this["DefaultLabelBackColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Black")]
        public Color DefaultLabelForeColor
        {
            get { return (Color)this["DefaultLabelForeColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("White")]
        public Color DefaultTableBackgroundColor
        {
            get { return (Color)this["DefaultTableBackgroundColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("41, 89, 140")]
        public Color DefaultTableBorderColor
        {
            get { return (Color)this["DefaultTableBorderColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("1")]
        public int DefaultTableBorderWidth
        {
            get { return (int)this["DefaultTableBorderWidth"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("20")]
        public int DefaultTableHeaderHeight
        {
            get { return (int)this["DefaultTableHeaderHeight"]; }
        }
    }
}
