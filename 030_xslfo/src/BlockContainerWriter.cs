/*
 * Writes a BlockArea's annotations, borders, then children through the object writers; any other
 * object is ignored.
 */
using System.Collections;

internal class BlockContainerWriter : AnnotationWriterBase, IObjectWriter
{
	public void write(PdfPage page, object obj)
	{
		BlockArea block = obj as BlockArea;
		if (block == null)
		{
			return;
		}
		base.WriteAnnotations(page, block);
		BlockRenderer.WriteBorders(page, block, false);
		ObjectWriters.WriteAll(page, (ICollection)block.getChildList());
	}
}
