/// <summary>
/// PageMasterContainer subclass adding nothing beyond its constructor.
/// </summary>
internal class PageMasterContainerVariant : PageMasterContainer {public PageMasterContainerVariant(PdfWriter rc):base(rc){}}
