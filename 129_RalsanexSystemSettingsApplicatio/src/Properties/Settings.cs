namespace Ralsanex.SystemSettingsApplication.Properties
{
    /// <summary>
    /// The application's settings, with their defaults: the main form's platform (the user's
    /// choice first), the product's names and licence file, and the vendor's contact data shown
    /// by the About page when the registry holds none.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string UserPlatform
        {
            get { return (string)this["UserPlatform"]; }
            set { this["UserPlatform"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("FTB200")]
        public string Platform
        {
            get { return (string)this["Platform"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("System Settings")]
        public string SPON
        {
            get { return (string)this["SPON"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("SystemSettings")]
        public string SPSN
        {
            get { return (string)this["SPSN"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("{0} {1}")]
        public string aboutDialogTitleFormat
        {
            get { return (string)this["aboutDialogTitleFormat"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("{0} {1} {2}")]
        public string aboutDialogCopyrightFormat
        {
            get { return (string)this["aboutDialogCopyrightFormat"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("2026")]
        public string copyrightYears
        {
            get { return (string)this["copyrightYears"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("License.rtf")]
        public string licenseAgreementFileNameAndPathRelativeToExecutablePath
        {
            get { return (string)this["licenseAgreementFileNameAndPathRelativeToExecutablePath"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("VendorLogo.png")]
        public string vendorLogoFileNameAndPathRelativeToExecutablePath
        {
            get { return (string)this["vendorLogoFileNameAndPathRelativeToExecutablePath"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("Ralsanex")]
        public string productVendorName
        {
            get { return (string)this["productVendorName"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("Ralsanex")]
        public string corporateName
        {
            get { return (string)this["corporateName"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string corporateAddress
        {
            get { return (string)this["corporateAddress"]; }
        }

        // {0} corporate name, {1} line 1, {2} line 2, {3} line 4, {4} line 3.
        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("{0}\n{1}\n{2}\n{4}\n{3}")]
        public string corporateAddressV2Format
        {
            get { return (string)this["corporateAddressV2Format"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("{0}\n{1}\n{2}\n{3}")]
        public string corporateAddressV1aFormat
        {
            get { return (string)this["corporateAddressV1aFormat"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("{0}\n{1}\n{3}, {2} {4}\n{5}")]
        public string corporateAddressV1bFormat
        {
            get { return (string)this["corporateAddressV1bFormat"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string tollFreePhoneNumber
        {
            get { return (string)this["tollFreePhoneNumber"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string internationalPhoneNumber
        {
            get { return (string)this["internationalPhoneNumber"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string faxNumber
        {
            get { return (string)this["faxNumber"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string mailSupport
        {
            get { return (string)this["mailSupport"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string technicalSupportWebAddress
        {
            get { return (string)this["technicalSupportWebAddress"]; }
        }
    }
}
