/// <summary>
/// Lays out the cells of a row side by side: each cell gets the width of the table columns it
/// spans and starts at the sum of the widths of the columns before it (measured from the end in
/// right-to-left tables), is positioned at the row's top and lays out its own blocks. The row
/// then takes the height of its tallest cell and the cells are stretched to the row's height.
/// </summary>
internal partial class TableRow
{
	public override void positionChildBlocks(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
	{
		TableBlock table = getSelfOrTable();
		int[] widths = table != null ? table.GetColumnWidths() : null;
		int rowWidth = inlineEndPosition;
		bool rtl = IsRightToLeft();
		foreach (TableCell cell in cells)
		{
			int first = cell.GetColumnIndex();
			int last = System.Math.Max(first, (int)cell.GetLastColumnIndex());
			int before = 0;
			int width = 0;
			if (widths != null && widths.Length > 0)
			{
				for (int c = 0; c < first && c < widths.Length; c++)
				{
					before += widths[c];
				}
				for (int c = first; c <= last && c < widths.Length; c++)
				{
					width += widths[c];
				}
			}
			else if (cells.Count > 0)
			{
				// Without column widths the row is shared out evenly.
				width = rowWidth / cells.Count;
				before = width * first;
			}
			// The cell is placed against a column area that stands for the columns it spans.
			TableColumnArea columns = new TableColumnArea(context);
			columns.xEnd = xEnd + (rtl ? rowWidth - before - width : before);
			columns.xPosition = columns.xEnd;
			columns.inlineEndPosition = width;
			columns.absoluteOrientation = absoluteOrientation;
			AreaPositionCalculator.positionChild(pc, absoluteOrientation, columns, this, cell, 0, 1);
			SpaceResolver cellSpacing = spacing.CreateNested(cell);
			cell.positionChildBlocks(pc, cell, cell.getBpdLimit(), cell.clipsOverflow(pc.Context), cellSpacing);
		}
		((FormattingObject)this).recalcBpdIfUnlocked(pc.Context);
		AlignCells();
	}
}
