namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Page ids of the pages that PageInventoryBase creates and of the empty panels, under the values of
	/// CommonPageType.
	/// </summary>
	public enum PageValues
	{
		PANEL_NOT_ACTIVATED = CommonPageType.NO_PAGE,
		EMPTY_PAGE = CommonPageType.EMPTY_PAGE,
		TOOLS_SCRIPT_PAGE = CommonPageType.SCRIPT_PAGE,
		TOOLS_DIAGNOSTIC_PAGE = CommonPageType.DIAGNOSTIC_PAGE,
		ABOUT_PAGE = CommonPageType.ABOUT_PAGE,
		SYSTEM_OPTIONS_PAGE = CommonPageType.SUI_PREFERENCES_PAGE,
		SIMULINK_OPTIONS_PAGE = CommonPageType.SOFTWARE_OPTIONS_PAGE,
		MODULE_INFORMATIONS_PAGE = CommonPageType.MODULE_INFORMATION_PAGE
	}
}
