namespace Ralsanex.Renderer.Olm.Properties
{
    using System.Configuration;
    using System.Drawing;

    /// <summary>
    /// Colours of the OLM link view, application settings with these defaults.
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
        [DefaultSettingValue("0, 51, 102")]
        public Color SectionColor1
        {
            get { return (Color)this["SectionColor1"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("41, 89, 140")]
        public Color SectionColor2
        {
            get { return (Color)this["SectionColor2"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("102, 140, 191")]
        public Color SectionColor3
        {
            get { return (Color)this["SectionColor3"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("166, 191, 217")]
        public Color SectionColor4
        {
            get { return (Color)this["SectionColor4"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("0, 51, 102")]
        public Color SectionColorLarge1
        {
            get { return (Color)this["SectionColorLarge1"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("41, 89, 140")]
        public Color SectionColorLarge2
        {
            get { return (Color)this["SectionColorLarge2"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("102, 140, 191")]
        public Color SectionColorLarge3
        {
            get { return (Color)this["SectionColorLarge3"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("166, 191, 217")]
        public Color SectionColorLarge4
        {
            get { return (Color)this["SectionColorLarge4"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("209, 227, 245")]
        public Color SectionColorLarge5
        {
            get { return (Color)this["SectionColorLarge5"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("41, 89, 140")]
        public Color OverviewSectionColor1
        {
            get { return (Color)this["OverviewSectionColor1"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("102, 140, 191")]
        public Color OverviewSectionColor2
        {
            get { return (Color)this["OverviewSectionColor2"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("166, 191, 217")]
        public Color OverviewSectionColor3
        {
            get { return (Color)this["OverviewSectionColor3"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("41, 89, 140")]
        public Color OverviewScrollIndicatorColor
        {
            get { return (Color)this["OverviewScrollIndicatorColor"]; }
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
        [DefaultSettingValue("Black")]
        public Color SplitterForeColor
        {
            get { return (Color)this["SplitterForeColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Gray")]
        public Color StatusNoneColor
        {
            get { return (Color)this["StatusNoneColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Green")]
        public Color StatusPassColor
        {
            get { return (Color)this["StatusPassColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Red")]
        public Color StatusFailColor
        {
            get { return (Color)this["StatusFailColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Orange")]
        public Color StatusRiskColor
        {
            get { return (Color)this["StatusRiskColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("YellowGreen")]
        public Color StatusPassWithRiskColor
        {
            get { return (Color)this["StatusPassWithRiskColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("DarkRed")]
        public Color StatusFailWithRiskColor
        {
            get { return (Color)this["StatusFailWithRiskColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Gray")]
        public Color OverviewGroupBorderStatusNoneColor
        {
            get { return (Color)this["OverviewGroupBorderStatusNoneColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Green")]
        public Color OverviewGroupBorderStatusPassColor
        {
            get { return (Color)this["OverviewGroupBorderStatusPassColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Red")]
        public Color OverviewGroupBorderStatusFailColor
        {
            get { return (Color)this["OverviewGroupBorderStatusFailColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Orange")]
        public Color OverviewGroupBorderStatusRiskColor
        {
            get { return (Color)this["OverviewGroupBorderStatusRiskColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("YellowGreen")]
        public Color OverviewGroupBorderStatusPassWithRiskColor
        {
            get { return (Color)this["OverviewGroupBorderStatusPassWithRiskColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("DarkRed")]
        public Color OverviewGroupBorderStatusFailWithRiskColor
        {
            get { return (Color)this["OverviewGroupBorderStatusFailWithRiskColor"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowFPS
        {
            get { return (bool)this["ShowFPS"]; }
        }
    }
}
