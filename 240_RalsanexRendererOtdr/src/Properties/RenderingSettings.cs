namespace Ralsanex.Renderer.Otdr.Properties
{
    using System.Configuration;
    using System.Drawing;

    /// <summary>
    /// Colours and sizes of the OTDR linear view, application settings with these defaults.
    /// </summary>
    public sealed class RenderingSettings : ApplicationSettingsBase
    {
        private static readonly RenderingSettings defaultInstance = (RenderingSettings)Synchronized(new RenderingSettings());

        public static RenderingSettings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("White")]
        public Color BackgroundColor
        {
            get { return (Color)this["BackgroundColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Black")]
        public Color TextColor
        {
            get { return (Color)this["TextColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("41, 89, 140")]
        public Color SelectionBorderColor
        {
            get { return (Color)this["SelectionBorderColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("209, 227, 245")]
        public Color SelectionInnerColorElement
        {
            get { return (Color)this["SelectionInnerColorElement"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("209, 227, 245")]
        public Color SelectionInnerColorFiberSection
        {
            get { return (Color)this["SelectionInnerColorFiberSection"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("White")]
        public Color DetailsTableRowBackColor
        {
            get { return (Color)this["DetailsTableRowBackColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("240, 240, 240")]
        public Color DetailsTableAlternateRowBackColor
        {
            get { return (Color)this["DetailsTableAlternateRowBackColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("41, 89, 140")]
        public Color DetailsTableHeaderSeparatorColor
        {
            get { return (Color)this["DetailsTableHeaderSeparatorColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("255, 255, 255")]
        public Color TabButtonSelectedGradientColor1
        {
            get { return (Color)this["TabButtonSelectedGradientColor1"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("209, 227, 245")]
        public Color TabButtonSelectedGradientColor2
        {
            get { return (Color)this["TabButtonSelectedGradientColor2"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("240, 240, 240")]
        public Color TabButtonUnselectedGradientColor1
        {
            get { return (Color)this["TabButtonUnselectedGradientColor1"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("200, 200, 200")]
        public Color TabButtonUnselectedGradientColor2
        {
            get { return (Color)this["TabButtonUnselectedGradientColor2"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("60")]
        public int FiberSectionEnabledWidth
        {
            get { return (int)this["FiberSectionEnabledWidth"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("12")]
        public int FiberSectionDisabledWidth
        {
            get { return (int)this["FiberSectionDisabledWidth"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("5")]
        public int DragStartTolerance
        {
            get { return (int)this["DragStartTolerance"]; }
        }
    }
}
