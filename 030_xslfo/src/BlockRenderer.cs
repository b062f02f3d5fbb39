/*
 * Static helper that asks a bordered object to put its border objects into the writer's scratch
 * list, writes any produced, then writes the writer's page-resource block when it has pending
 * items.
 */
using System.Collections;

internal class BlockRenderer
{
	private BlockRenderer()
	{
	}

	public static void WriteBorders(PdfPage page, object obj, bool flag)
	{
		if (obj != null && obj is IBordered)
		{
			IBordered bordered = (IBordered)obj;
			PdfWriter writer = page.GetRenderContext();
			LayoutBlock block = writer.GetPageResources();
			VisitableList list = writer.GetScratchList();
			bordered.getBorders(writer, block, list, flag);
			if (list.Count > 0)
			{
				ObjectWriters.WriteAll(page, (ICollection)list);
			}
			// The block is written only when getPendingCount is positive.
			if (block.getPendingCount() > 0)
			{
				block.writeTo(page);
			}
		}
	}
}
