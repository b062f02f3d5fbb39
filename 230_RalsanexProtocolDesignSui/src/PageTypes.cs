namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Page types of the panel configuration: NULL is the empty page (a spacer), OUT_OF_RANGE the type of a
	/// page identifier that names no page.
	/// </summary>
	public enum PageTypes
	{
		OUT_OF_RANGE = CommonPageType.NO_PAGE,
		NULL = CommonPageType.EMPTY_PAGE
	}
}
