/// <summary>
/// Writes a ListItem: annotations and borders, then its label and its body in that order, each
/// skipped when null; other objects are ignored.
/// </summary>
internal class ListItemWriter : AnnotationWriterBase, IObjectWriter
{
	public void write(PdfPage page, object obj)
	{
		ListItem item = obj as ListItem;
		if (item == null)
		{
			return;
		}
		base.WriteAnnotations(page, item);
		BlockRenderer.WriteBorders(page, item, false);
		FormattingObject label = item.GetLabel();
		if (label != null)
		{
			label.writeTo(page);
		}
		FormattingObject body = item.GetBody();
		if (body != null)
		{
			body.writeTo(page);
		}
	}
}
