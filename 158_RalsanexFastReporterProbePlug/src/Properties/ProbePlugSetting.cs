namespace Ralsanex.FastReporter.ProbePlug.Properties
{
    using System.Collections;
    using System.Configuration;

    /// <summary>
    /// The FIP plug-in's user settings (the form of a generated settings class): the view shown for multi-fiber files,
    /// the folders last used to import and to pick validator templates, which overlay and zones the image shows, the
    /// cladding diameter (in metres) and which identifiers take part in matching (cable ID, custom identifiers,
    /// connector ID, location; none saved on first use).
    /// </summary>
    internal sealed class ProbePlugSetting : ApplicationSettingsBase
    {
        private static readonly ProbePlugSetting defaultInstance = (ProbePlugSetting)Synchronized(new ProbePlugSetting());

        public static ProbePlugSetting Default => defaultInstance;

        [UserScopedSetting]
        [DefaultSettingValue("CABLECONNECTOR_MENU")]
        public string DisplayType
        {
            get { return (string)this[nameof(DisplayType)]; }
            set { this[nameof(DisplayType)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ImportFilePath
        {
            get { return (string)this[nameof(ImportFilePath)]; }
            set { this[nameof(ImportFilePath)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ValidatorFilePath
        {
            get { return (string)this[nameof(ValidatorFilePath)]; }
            set { this[nameof(ValidatorFilePath)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowImage
        {
            get { return (bool)this[nameof(ShowImage)]; }
            set { this[nameof(ShowImage)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowOverlay
        {
            get { return (bool)this[nameof(ShowOverlay)]; }
            set { this[nameof(ShowOverlay)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowZoneStatus
        {
            get { return (bool)this[nameof(ShowZoneStatus)]; }
            set { this[nameof(ShowZoneStatus)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowZoneA
        {
            get { return (bool)this[nameof(ShowZoneA)]; }
            set { this[nameof(ShowZoneA)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowZoneB
        {
            get { return (bool)this[nameof(ShowZoneB)]; }
            set { this[nameof(ShowZoneB)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowZoneC
        {
            get { return (bool)this[nameof(ShowZoneC)]; }
            set { this[nameof(ShowZoneC)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowZoneD
        {
            get { return (bool)this[nameof(ShowZoneD)]; }
            set { this[nameof(ShowZoneD)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowZoneFerrule
        {
            get { return (bool)this[nameof(ShowZoneFerrule)]; }
            set { this[nameof(ShowZoneFerrule)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0.000125")]
        public double CladdingDiameter
        {
            get { return (double)this[nameof(CladdingDiameter)]; }
            set { this[nameof(CladdingDiameter)] = value; }
        }

        [UserScopedSetting]
        public ArrayList IdentifiersStatusForMatching
        {
            get { return (ArrayList)this[nameof(IdentifiersStatusForMatching)]; }
            set { this[nameof(IdentifiersStatusForMatching)] = value; }
        }
    }
}
