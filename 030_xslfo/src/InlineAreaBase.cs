/// <summary>
/// Base of the inline areas a page draws itself (word areas): page content items that come from
/// inline formatting objects.
/// </summary>
internal abstract class InlineAreaBase : PageContentItem
{
}
