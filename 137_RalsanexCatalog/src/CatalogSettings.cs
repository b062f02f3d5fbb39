namespace Ralsanex.Catalog
{
    /// <summary>
    /// This class describe Product Settings:
    /// 1) common parameters
    /// 2) specific application settings : "FORMAT.XLAPPSETTINGS"
    /// 3) specific test equipment settings : "FORMAT.XLOPTIONS" with uid = "UserSettings"
    /// </summary>
    public sealed class CatalogSettings
    {
        #region ApplicationProperties

        #region Common

        /// <summary> OBFUS : Log File path, base directory to Studio/Charisma default log directory like %exfo%\Shared\MyDocuments\_AppName_\Logs
        /// Default value : Empty for Studio/Charisma default log, else full path
        /// </summary>
        public const string LogFilePath = "LogFilePath";

        /// <summary> OBFUS : Activate To Enable Release Log
        /// Default value true
        /// </summary>
        public const string EnableReleaseLog = "EnableReleaseLog";

        /// <summary> OBFUS : Activate LOG in Studio
        /// Default value true
        /// </summary>
        public const string EnableLogInStudio = "EnableLogInStudio";

        /// <summary> OBFUS : Activate LOG in Logfile : %exfo%\Shared\MyDocuments\_AppName_\Logs for IQ or %exfo%\Shared\MyDocuments\_AppName_\Logs for other
        /// Default value false
        /// </summary>
        public const string EnableLogInFile = "EnableLogInFile";

        /// <summary> OBFUS : Used to explicitly exclude components from Catalog Build.
        /// Default value null, comma separated components to exclude
        /// </summary>
        public const string ExcludeComponent = "ExcludeComponent";


        /// <summary> AllInOne : Sidebar start button - Size of big button
        /// Default value 70
        /// </summary>
        public const string SideBarStartButtonSmall = "SideBarStartButtonSmall";

        /// <summary> AllInOne : Sidebar tool bar - Margin to top of big button
        /// Default value -1
        /// </summary>
        public const string SideBarMarginTop = "SideBarMarginTop";

        /// <summary> AllInOne : Sidebar tool bar - Margin of tool bar to start button
        /// Default value 25
        /// </summary>
        public const string SideBarStartMarginBottom = "SideBarStartMarginBottom";

        /// <summary> AllInOne : Sidebar tool bar - Margin to start stop button
        /// Default value 10
        /// </summary>
        public const string SideBarToolBarMarginBottom = "SideBarToolBarMarginBottom";

        /// <summary> AllInOne : Sidebar tool bar - Height of buttons
        /// Default value 30 (small = 20)
        /// </summary>
        public const string SideBarToolBarButtonHeight = "SideBarToolBarButtonHeight";

        /// <summary> OBFUS : Help file name used in helpbutton
        /// Default value ="", empty for standard, OBFUS for OBFUScation and OS for Openly/Shared
        /// </summary>
        public const string DefaultHelpFileName = "DefaultHelpFileName";

        /// <summary> AllInOne : Product registry path where the MMI language is stored for All In one Catalog build
        /// Default value ="\\SYSTEM\\Platform\\GUI"
        /// </summary>
        public const string DefaultRegistryPath = "DefaultRegistryPath";

        /// <summary> Default Highlight color for navigable zone
        /// Default value dodger blue (30,144,255)
        /// </summary>
        public const string NavigableZoneHighlightColor = "NavigableZoneHighlightColor";

        /// <summary> Setting for start button transition effects
        /// Default value >0 slow, < 0 fast
        /// </summary>
        public const string StartButtonTransitionMode = "StartButtonTransitionMode";

        /// <summary> Do no show background image when start is disable
        /// Default value false
        /// </summary>
        public const string StartButtonHideBgWhenDisabled = "StartButtonHideBgWhenDisabled";

        /// <summary> Value indicate if we must show the startup trial window
        /// Default value false
        /// </summary>
        public const string DontShowStartupTrialWindow = "DontShowStartupTrialWindow";

        /// <summary>
        /// Vendor name
        /// Default value is "DORLEREX"
        /// </summary>
        public const string VendorName = "VendorName";

        /// <summary> OBFUS : Disable keypad navigation
        /// Default value false
        /// </summary>
        public const string NoKeypadNavigation = "NoKeypadNavigation";

        /// <summary> OBFUS : Enable keypad navigation on PC
        /// Default value false
        /// </summary>
        public const string SupportsKeypadNavigationOnPC = "SupportsKeypadNavigOnPC";

        #endregion Common

        #endregion ApplicationProperties
    }
}
