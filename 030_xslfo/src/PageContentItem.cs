/// <summary>
/// Content that a page draws with its own code rather than through IPdfWritable or
/// IPdfStreamWritable: PdfPage.AddItem accepts it alongside those, and word areas are drawn in
/// text runs by the page.
/// </summary>
internal abstract class PageContentItem
{
}
