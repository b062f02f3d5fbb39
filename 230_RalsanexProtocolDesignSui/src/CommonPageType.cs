namespace Ralsanex.Protocol.Design.Sui {
	/// <summary>
	/// <para>The type of build-in pages (derived from PageBase)</para>
	/// <para>There are 2 types of pages:</para>
	/// <list type="bullet">
	/// <item>For Test folder (proper spectro product), there are fixed pages. - But these pages are swappable from another position at the time of starting up, i.e., from the persistency layer</item>
	/// <item>For Tools folder (not spectro product) and Preferences folder, no pages are pre-installed</item>
	/// </list>
	/// </summary>
	public enum CommonPageType {
		/// <summary>
		/// <para>No page is installed in the test folder or in one of the test folders.</para>
		/// </summary>
		EMPTY_PAGE = 0,


/* ===================================================================
 * **************** BEGINNING OF THE PAGE TYPE FOR TEST FOLDER ******
 * ===================================================================
 */
		/// <summary>
		/// <para>Define test exclusive page, like Run, Cal, Test Summary and History, Alarm/Errors, Test Diagnostics.</para> 
		/// <para>These are mainly spectro product dependent and a page has to be developped separately for each device.</para>
		/// <para>As the identification section for this common page type, the name of the device type is concatenated, in order to differentiate between other device types. The identification uses an underscore in front of the name of device. e.g., X___100_10</para>
		/// <para>Attributs :</para>
		/// <para>(Company (String), AgentType (Product type name)</para>
		/// </summary>
		TEST_SETUP_PAGE = 1,
		/// <summary>
		/// <para>Test summary page</para>
		/// </summary>
		TEST_SUMMARY_PAGE = 2,
		/// <summary>
		/// <para>Alarm summary page</para>
		/// </summary>
		ALARM_SUMMARY_PAGE = 3,
		/// <summary>
		/// <para>Script page</para>
		/// </summary>
		SCRIPT_PAGE = 4,
		/// <summary>
		/// <para>Diagnostics page</para>
		/// </summary>
		DIAGNOSTIC_PAGE = 5,
        /// <summary>
        /// <para>About page</para>
        /// </summary>
        ABOUT_PAGE = 6,
/* ====================================================================
 * **************** ENDING OF THE PAGE TYPE FOR TEST FOLDER ******
 * ====================================================================
 */

/* ====================================================================
 * **************** BEGINNING OF THE PAGE TYPE FOR PREFERENCES FOLDER
 * ====================================================================
 */
		/// <summary>
		/// <para>SUI Preferences page</para>
		/// </summary>
		SUI_PREFERENCES_PAGE = 7,
        /// <summary>
        /// <para>Software options page</para>
        /// </summary>
		SOFTWARE_OPTIONS_PAGE = 8,
/* ==================================================================
 * **************** ENDING OF THE PAGE TYPE FOR PREFERENCES FOLDER
 * ==================================================================
 */

/* ====================================================================
 * **************** BEGINNING OF THE PAGE TYPE FOR TOOLS FOLDER *******
 * ====================================================================
 */
        /// <summary>
        /// <para>Placeholder for Folder Manager for Test Folders</para>
        /// </summary>
        FOLDER_MANAGER_TEST = 9,
		/// <summary>
		/// <para>Placeholder for Folder Manager for System Folders</para>
		/// </summary>
		FOLDER_MANAGER_SYSTEM = 10,
		/// <summary>
		/// <para>Placeholder for Folder Manager for Tool Folders</para>
		/// </summary>
		FOLDER_MANAGER_TOOL = 11,
		/// <summary>
		/// <para>Placeholder for Folder Manager for About Folder.</para>
		/// </summary>
		FOLDER_MANAGER_ABOUT = 12,
		/// <summary>
		/// <para>Page Informations sur Module</para>
		/// </summary>
		MODULE_INFORMATION_PAGE = 13,
/* ==================================================================
 * **************** ENDING OF THE PAGE TYPE FOR TOOLS FOLDER
 * ==================================================================
 */
		/// <summary>
		/// <para>Max count of elements</para>
		/// </summary>
		MAX_COMMON_PAGE = 9999,
		/// <summary>
		/// <para>No specific page that extends the class PageBase(as der. class MessagePage) or the class UserControl</para>
		/// <para>Custom designed pages (by the user)</para>
		/// </summary>
		NO_PAGE = -1
	}
}
