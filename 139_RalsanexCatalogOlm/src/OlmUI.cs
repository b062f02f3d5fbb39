/*
 * Collects string identifiers for status items, toolbar and menu entries, views, groups and
 * topics, so that code creating a UI element and code looking it up use the same text. The prefix
 * shows the kind of element: StsItm for status items, MnuItm for menu and toolbar entries, Vw for
 * views, Grp for groups and Tpc for topics. The only mutable member is a static property holding
 * the tree view topic.
 */
using Ralsanex.Otdr.Globalization;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Class containing the ids of the constant user interface elements
    /// </summary>
    public static class OlmUI
    {
        public const string TEST_CONFIG_STATUS_ITEM_ID = "StsItmOlmTestCfg";
        public const string FILENAME_STATUS_ITEM_ID = "StsItmOlmFilename";
        public const string SOURCE_STATUS_ITEM_ID = "StsItmOlmSourceStatusItem";
        public const string WAVELENGTH_STATUS_ITEM_ID = "StsItmWvl";
        public const string PROGRESS_BAR_STATUS_ITEM_ID = "StsItmProgBar";

        /// <summary>
        /// Toolbar entries add Tbar after MnuItm, so they stay distinct from the menu entries for
        /// the same action, for example MnuItmTbarOpen against MnuItmOpen.
        /// </summary>
        public const string OPEN_TOOLBAR_ITEM_ID = "MnuItmTbarOpen";
        public const string SAVE_TOOLBAR_ITEM_ID = "MnuItmTbarSave";
        public const string REPORT_TOOLBAR_ITEM_ID = "MnuItmTbarReport";
        public const string RETURN_TESTFLOW_TOOLBAR_ITEM_ID = "MnuItmTbarReturnTestFlow";
        public const string PREVIOUS_TESTFLOW_TOOLBAR_ITEM_ID = "MnuItmTbarPreviousTestFlow";
        public const string NEXT_TESTFLOW_TOOLBAR_ITEM_ID = "MnuItmTbarNextTestFlow";

        /// <summary>
        /// These are const, so their values are copied into the assemblies that use them at build
        /// time; changing a value requires rebuilding those assemblies.
        /// </summary>
        public const string IDENTIFICATION_MENU_ITEM_ID = "MnuItmIdentification";
        public const string TEST_CONFIG_MENU_ITEM_ID = "MnuItmTestConfig";
        public const string TOOLS_MENU_ITEM_ID = "MnuItmTools";
        public const string USER_PREFS_MENU_ITEM_ID = "MnuItmUserPrefs";

        public const string FILE_MENU_ITEM_ID = "MnuItmFile";
        public const string OPEN_MENU_ITEM_ID = "MnuItmOpen";
        public const string SAVE_MENU_ITEM_ID = "MnuItmSave";
        public const string SAVE_AS_MENU_ITEM_ID = "MnuItmSaveAs";
        public const string REPORT_MENU_ITEM_ID = "MnuItmReport";
        public const string EXPORT_MENU_ITEM_ID = "MnuItmExport";
        public const string START_MENU_ITEM_ID = "MnuItmStart";

        /// <summary>
        /// Views and groups come in three matching sets: main, user preferences and test
        /// configuration.
        /// </summary>
        public const string FULL_MAIN_VIEW_ID = "VwMain";
        public const string USER_PREFS_VIEW_ID = "VwUserPrefs";
        public const string TEST_CONFIG_VIEW_ID = "VwTestCfg";

        public const string FULL_MAIN_GROUP_ID = "GrpMain";
        public const string USER_PREFS_GROUP_ID = "GrpUserPrefs";
        public const string TEST_CONFIG_GROUP_ID = "GrpTestCfg";

        /// <summary>
        /// Topic ids are grouped by the view they belong to: the Full ones for the main view, then
        /// test configuration, then user preferences.
        /// </summary>
        public const string FULL_OPM_TOPIC_ID = "TpcFullOpmResults";
        public const string FULL_BIDIR_JOB_TOPIC_ID = "TpcBidirJob";
        public const string FULL_LINK_VIEW_TOPIC_ID = "TpcLinkView";
        public const string FULL_ELEMENT_TOPIC_ID = "TpcElement";
        public const string FULL_MEASURE_INFO_TOPIC_ID = "TpcMeasInfo";
        public const string FULL_OTDR_TOPIC_ID = "TpcOTDR";
        public const string FULL_SUMMARY_TOPIC_ID = "TpcSummary";
        public const string TREE_VIEW_TOPIC_ID = "TpcTreeView";
        public const string FULL_TEST_PARAMS_TOPIC_ID = "TpcTestParams";
        public const string TEST_CONFIG_PROPERTIES_TOPIC_ID = "TpcTestCfgProperties";
        public const string TEST_CONFIG_LINK_DEFINITION_TOPIC_ID = "TpcTestCfgLinkDef";
        public const string TEST_CONFIG_LINK_THRESHOLD_TOPIC_ID = "TpcTestCfgLinkThresh";
        public const string USER_PREFS_GENERAL_TOPIC_ID = "TpcUserPrefsGen";
        public const string USER_PREFS_REPORT_TOPIC_ID = "TpcUserPrefsReport";

        /// <summary>
        /// A single Topic is shared by the whole process; it stays null until some code assigns it.
        /// </summary>
        public static Topic TreeViewTopic { get; set; }
    }
}
