/// <summary>
/// The drawing context passed to PdfGraphicsRenderer.FillPath and DrawPath. The renderer writes
/// to its own content stream, so it reads nothing from the context.
/// </summary>
internal class PdfContentContext
{
}
