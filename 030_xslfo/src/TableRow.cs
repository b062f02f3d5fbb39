/*
 * Models a table row that owns an ordered list of table cells, gives each cell a column slot,
 * works out its own height, and splits across a page. Cells come in through PlaceCell, which keeps
 * a running columnIndex and steps over slots taken by the parent body's row spans, or through
 * AddCell, which gives no column. recalcOwnBPDAfterLockCheck derives the height, AlignCells
 * stretches every cell to it, and ExpandSpanningCells grows the row when a multi-row cell ending
 * here is taller than the rows it covers. getAreaImpl builds a head row from a cell-less clone,
 * fills it with whole or split cells, then hands multi-row cells to SplitSpanningCells.
 */
using torbera.exceptions;

internal partial class TableRow : BlockBox, System.ICloneable, IHorizontalContainer, IWriterProvider, IVisitable
{
	public bool isMarked;

	/// <summary>
	/// Shared by every row; it wraps back to 0 at long.MaxValue, so serial numbers are unique only
	/// until the counter wraps.
	/// </summary>
	private static long nextSerialNumber;

	private long serialNumber;

	/// <summary>
	/// Null until AddSpanningCell first runs; holds cells whose row span reaches this row, and is
	/// read by height calculation, expansion and splitting.
	/// </summary>
	private VisitableList spanningCells;

	/// <summary>
	/// Filled only by AddContinuedCell and copied by Clone; nothing else in this class reads it.
	/// </summary>
	private VisitableList continuedCells;

	/// <summary>
	/// When false, Clone gives the copy an empty cell list and does not copy the spanning or
	/// continued lists; getAreaImpl turns it off only around its own Clone call.
	/// </summary>
	private bool cloneCells = true;

	/// <summary>
	/// Bit 0x10 marks the row's end border as suppressed; no other bit is used here.
	/// </summary>
	private byte flags;

	/// <summary>
	/// -1 means no cell has been placed yet; PlaceCell then picks the starting column for the
	/// writing direction.
	/// </summary>
	public short columnIndex = -1;

	private VisitableList cells = new VisitableList();

	/// <summary>
	/// Each row takes the next serial number from the shared counter.
	/// </summary>
	public TableRow(PdfWriter rc) : base(rc)
	{
		if (nextSerialNumber == long.MaxValue)
		{
			nextSerialNumber = 0L;
		}
		long serial = nextSerialNumber;
		nextSerialNumber = serial + 1;
		serialNumber = serial;
	}

	/// <summary>
	/// The cell list is copied when cloneCells is true and replaced by a new empty list when false;
	/// the spanning and continued lists are replaced with copies only when cloneCells is true.
	/// </summary>
	public override object Clone()
	{
		TableRow clone = (TableRow)base.Clone();
		if (cells != null)
		{
			if (cloneCells)
			{
				clone.cells = (VisitableList)cells.Clone();
			}
			else
			{
				clone.cells = new VisitableList();
			}
		}
		if (cloneCells)
		{
			if (spanningCells != null)
			{
				clone.spanningCells = (VisitableList)spanningCells.Clone();
			}
			if (continuedCells != null)
			{
				clone.continuedCells = (VisitableList)continuedCells.Clone();
			}
		}
		return clone;
	}

	public long GetSerialNumber()
	{
		return serialNumber;
	}

	private bool isBorderSuppressed()
	{
		return (flags & 0x10) != 0;
	}

	/// <summary>
	/// XOR runs only when the bit is already set, so clearing can never turn it on.
	/// </summary>
	public void setBorderSuppressed(bool a)
	{
		if (a)
		{
			flags |= 16;
		}
		else if ((flags & 0x10) != 0)
		{
			flags ^= 16;
		}
	}

	private bool IsRightToLeft()
	{
		// Rows whose property 219 reads "rl-tb" take the right-to-left paths in AddCell and
		// PlaceCell.
		return "rl-tb".Equals(getProperty(219).getString(this));
	}

	/// <summary>
	/// Adds a cell without giving it a column; in right-to-left rows each new cell goes to the
	/// front, so the list holds cells in reverse order of arrival.
	/// </summary>
	public void AddCell(TableCell a)
	{
		if (a != null)
		{
			a.setParent(this);
			if (IsRightToLeft())
			{
				cells.PushFirst(a);
			}
			else
			{
				cells.AddItem(a);
			}
			clearLayoutPending();
		}
	}

	/// <summary>
	/// Left-to-right placement starts at column 0; right-to-left placement starts at the table's
	/// last column, which needs the path row, TableBody, TableBlock and a non-null column list, or
	/// it throws.
	/// </summary>
	public void PlaceCell(TableCell a)
	{
		if (!IsRightToLeft())
		{
			if (columnIndex == -1)
			{
				columnIndex = 0;
			}
			AddCellLeftToRight(a);
			return;
		}
		if (columnIndex == -1)
		{
			FormattingObject container = getParent();
			if (!(container is TableBody))
			{
				throw new TORBERAException("fo:table elements formatted right to left must have fo:table-column elements defined");
			}
			container = container.getParent();
			if (!(container is TableBlock))
			{
				throw new TORBERAException("fo:table elements formatted right to left must have fo:table-column elements defined");
			}
			TableBlock tableBlock = (TableBlock)container;
			VisitableList columns = tableBlock.getColumns();
			if (columns == null)
			{
				throw new TORBERAException("fo:table elements formatted right to left must have fo:table-column elements defined");
			}
			// Example: with 4 columns the start index is 3; with 0 columns it stays 0.
			short columnIndex = (short)columns.Size();
			if (columnIndex > 0)
			{
				columnIndex--;
			}
			this.columnIndex = columnIndex;
		}
		AddCellRightToLeft(a);
	}

	/// <summary>
	/// An explicit column number in property 202 is 1-based and is stored 0-based; otherwise the
	/// running columnIndex is used, pushed past any row span that starts exactly there.
	/// </summary>
	private void AddCellLeftToRight(TableCell a)
	{
		if (a != null)
		{
			clearLayoutPending();
			a.setParent(this);
			if (a.isPropertySpecified(202))
			{
				short columnNumber = a.getProperty(202).getShort();
				a.SetColumnIndex((short)(columnNumber - 1));
			}
			else
			{
				FormattingObject parent = getParent();
				if (parent is TableBody)
				{
					TableBody body = (TableBody)parent;
					VisitableList rowSpans = body.GetRowSpans();
					if (rowSpans != null && rowSpans.Count > 0)
					{
						// Example: columnIndex 1 and a span covering columns 1 to 2 moves the cell
						// to column 3; entries are checked in list order, so a later entry
						// starting at 3 would push it again.
						foreach (RowSpanEntry current in rowSpans)
						{
							if (current.firstColumn == columnIndex)
							{
								columnIndex = (short)(current.lastColumn + 1);
							}
						}
					}
				}
				a.SetColumnIndex(columnIndex);
			}
			// The next cell starts right after this cell's last column; a cell at 3 spanning to 4
			// leaves columnIndex at 5.
			columnIndex = (short)(a.GetLastColumnIndex() + 1);
			cells.AddItem(a);
		}
	}

	/// <summary>
	/// Mirror of AddCellLeftToRight: a columnIndex inside a row span moves to the column just
	/// before that span's first column.
	/// </summary>
	private void AddCellRightToLeft(TableCell a)
	{
		if (a != null)
		{
			clearLayoutPending();
			a.setParent(this);
			if (a.isPropertySpecified(202))
			{
				short columnNumber = a.getProperty(202).getShort();
				a.SetColumnIndex((short)(columnNumber - 1));
			}
			else
			{
				FormattingObject parent = getParent();
				if (parent is TableBody)
				{
					TableBody body = (TableBody)parent;
					VisitableList rowSpans = body.GetRowSpans();
					if (rowSpans != null && rowSpans.Count > 0)
					{
						foreach (RowSpanEntry current in rowSpans)
						{
							if (current.firstColumn <= columnIndex && columnIndex <= current.lastColumn)
							{
								columnIndex = (short)(current.firstColumn - 1);
							}
						}
					}
				}
				a.SetColumnIndex(columnIndex);
			}
			// The next cell goes one column to the left of this cell's first column, and the cell
			// joins the front of the list.
			columnIndex = (short)(a.GetColumnIndex() - 1);
			cells.PushFirst(a);
		}
	}

	public int GetCellCount()
	{
		return cells.Count;
	}

	/// <summary>
	/// Example: blockSize 100, a separate end border of 2 and a non-content extent of 8 give every
	/// cell 90.
	/// </summary>
	public void AlignCells()
	{
		int borderWidth = 0;
		if (AreaUtil.IsSeparateBorder(this))
		{
			borderWidth = AreaUtil.GetBorderEndWidth(this);
		}
		// The height left for the cells is the row height minus the border part and whatever
		// getNonContentExtent() returns.
		int cellHeight = blockSize - borderWidth - getNonContentExtent();
		foreach (TableCell item in cells)
		{
			// Each pass resets first, since AlignCells runs again after each row height change in
			// ExpandSpanningCells and expandLastRowToMeetTableHeight.
			item.ResetExtraBpdExpansion();
			item.ExpandToFitBpd(absoluteOrientation, cellHeight);
		}
	}

	public VisitableList GetCells()
	{
		return cells;
	}

	public override void dumpPosition()
	{
		System.Diagnostics.Trace.IndentLevel++;
		foreach (TableCell item in cells)
		{
			item.dumpPosition();
		}
		System.Diagnostics.Trace.IndentLevel--;
	}

	/// <summary>
	/// Sums property 207 over the cells; spans 1, 2 and 1 give 4, and a null list gives 0.
	/// </summary>
	public int GetTotalColumnSpan()
	{
		if (cells == null)
		{
			return 0;
		}
		int total = 0;
		foreach (TableCell item in cells)
		{
			int span = item.getProperty(207).getInteger();
			total += span;
		}
		return total;
	}

	public override void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent)
	{
		// The orientation passed on to the cells is changed only when this row is IPositioned.
		if (this is IPositioned)
		{
			orientationOfParent = applyReferenceOrientation(orientationOfParent);
		}
		calculateTraits(orientationOfParent);
		foreach (TableCell item in cells)
		{
			item.calculateTraitsRecursively(rc, orientationOfParent);
		}
	}

	/// <summary>
	/// Order matters: the row is moved to its relative position and its cells are stretched before
	/// each cell runs its own expansion.
	/// </summary>
	public override void performPostLayoutExpansionAndAlignment(PdfWriter rc)
	{
		applyRelativePosition();
		AlignCells();
		foreach (TableCell item in cells)
		{
			item.performPostLayoutExpansionAndAlignment(rc);
		}
	}

	/// <summary>
	/// Each cell and everything below it are moved by the same delta.
	/// </summary>
	public override void offsetChildren(int x, int y)
	{
		foreach (TableCell item in cells)
		{
			item.shiftPosition(x, y);
			item.offsetChildren(x, y);
		}
	}

	/// <summary>
	/// The result is also stored in inlineSize; it is the first positive estimate in list order, or
	/// the last cell's value, or 0 with no cells.
	/// </summary>
	public override int getEstimatedDepth()
	{
		inlineSize = 0;
		if (cells.Count > 0)
		{
			for (int i = 0; i < cells.Size(); i++)
			{
				TableCell cell = (TableCell)cells.GetAt(i);
				inlineSize = cell.getEstimatedDepth();
				if (inlineSize > 0)
				{
					break;
				}
			}
		}
		return inlineSize;
	}

	public bool hasRowSpanningCell()
	{
		foreach (TableCell item in cells)
		{
			if (item.GetRowSpan() > 1)
			{
				return true;
			}
		}
		return false;
	}

	public void ClearRowSpans()
	{
		foreach (TableCell item in cells)
		{
			item.ClearRowSpan();
		}
	}

	/// <summary>
	/// Returns 0 for a row without cells.
	/// </summary>
	public int GetMaxRowSpan()
	{
		int max = 0;
		foreach (TableCell item in cells)
		{
			max = System.Math.Max(max, item.GetRowSpan());
		}
		return max;
	}

	/// <summary>
	/// Walks back from node b through Previous, adding row heights over at most rowSpan rows and
	/// stopping after the cell's owner row. Cells with space or width overrides are skipped, and
	/// with c set a row at negative yPosition is left alone.
	/// </summary>
	public void ExpandSpanningCells(PdfWriter a, ListNode b, bool c)
	{
		if (spanningCells == null || spanningCells.Size() == 0)
		{
			return;
		}
		if (c && yPosition < 0)
		{
			return;
		}
		VisitableList paddedCells = new VisitableList();
		foreach (TableCell item in spanningCells)
		{
			if (item.hasSpaceOrWidthOverride())
			{
				continue;
			}
			int rowSpan = item.GetRowSpan();
			ListNode node = b;
			int rowsHeight = 0;
			FormattingObject owner = item.getParent();
			for (int i = 0; i < rowSpan && node?.Value != null; node = node.Previous, i++)
			{
				rowsHeight += node.Value.blockSize;
				if (node.Value == owner)
				{
					break;
				}
			}
			AreaUtil.IsSeparateBorder(this);
			int extraBefore = item.GetExtraBpdBefore();
			int cellHeight = item.blockSize - extraBefore;
			int gap = cellHeight - rowsHeight;
			// A taller cell grows the row by the gap and adds the same gap to every cell padded
			// earlier in this loop, so they stay as tall as the rows they cover.
			if (gap > 0)
			{
				blockSize += gap;
				blockEndPosition += gap;
				foreach (TableCell current in paddedCells)
				{
					current.blockSize += gap;
					current.blockEndPosition += gap;
				}
				paddedCells.Clear();
				AlignCells();
			}
			else if (gap < 0)
			{
				item.SetExtraBpdBefore(-gap);
				item.blockSize -= extraBefore;
				item.blockEndPosition -= extraBefore;
				item.blockSize -= gap;
				item.blockEndPosition -= gap;
				paddedCells.AddItem(item);
			}
		}
	}

	public override string getBlockDescriptionForErrorMessages()
	{
		return "row";
	}

	protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit()
	{
		return null;
	}

	/// <summary>
	/// Returns a new list, so changing it does not change the row's cells.
	/// </summary>
	public VisitableList getHorizontalChildren()
	{
		VisitableList children = new VisitableList();
		foreach (TableCell item in cells)
		{
			children.Add(item);
		}
		return children;
	}

	/// <summary>
	/// Example: 2 cells, the last ending at column index 4, give 5.
	/// </summary>
	public int getCellColumnCount()
	{
		int count = cells.Count;
		foreach (TableCell item in cells)
		{
			count = System.Math.Max(count, item.GetLastColumnIndex() + 1);
		}
		return count;
	}

	public void AddSpanningCell(TableCell a)
	{
		if (spanningCells == null)
		{
			spanningCells = new VisitableList();
		}
		spanningCells.Add(a);
	}

	public void AddContinuedCell(TableCell a)
	{
		if (continuedCells == null)
		{
			continuedCells = new VisitableList();
		}
		continuedCells.Add(a);
	}

	/// <summary>
	/// Grows the row by the given amount and stretches every cell to match.
	/// </summary>
	public override void expandLastRowToMeetTableHeight(PdfWriter rc, int expansion)
	{
		blockSize += expansion;
		AlignCells();
	}

	public void ClearCellBorderStates()
	{
		if (cells != null && cells.Size() > 0)
		{
			foreach (TableCell item in cells)
			{
				item.ClearBorderState();
			}
		}
	}

	/// <summary>
	/// Returns null when there is no body or no row list.
	/// </summary>
	private TableRow[] GetPrecedingRows(int a)
	{
		TableBody body = getSelfOrLeader();
		if (body == null)
		{
			return null;
		}
		RowList rows = body.GetRowList();
		if (rows == null)
		{
			return null;
		}
		return rows.GetPrecedingRows(this, a);
	}

	public override void recalcOwnBPDAfterLockCheck(PdfWriter rc)
	{
		// A zero startOffset leaves blockSize as it is and skips PrepareRows.
		if (startOffset == 0)
		{
			return;
		}
		// allSpanning stays true only if every cell spans two or more rows; an empty row also counts. In
		// that case the height comes from the spanning cells, less the heights of the rows above
		// them.
		bool allSpanning = true;
		foreach (TableCell item in cells)
		{
			if (item.GetRowSpan() < 2)
			{
				allSpanning = false;
				break;
			}
		}
		blockSize = 0;
		// Example: a cell 300 tall spanning 3 rows, with the two rows above at 100 and 80, needs
		// 120; the tallest such result wins.
		if (allSpanning && spanningCells != null && spanningCells.Size() > 0)
		{
			int tallest = 0;
			foreach (TableCell spanningCell in spanningCells)
			{
				int height = spanningCell.blockSize;
				TableRow[] rowsAbove = GetPrecedingRows(spanningCell.GetRowSpan() - 1);
				if (rowsAbove != null)
				{
					for (int i = 0; i < rowsAbove.Length; i++)
					{
						if (rowsAbove[i] != null)
						{
							height -= rowsAbove[i].blockSize;
						}
					}
				}
				tallest = System.Math.Max(tallest, height);
			}
			blockSize += tallest;
		}
		// With no spanning height, the tallest single-row cell sets the height, or any cell when
		// all of them span.
		if (blockSize == 0)
		{
			foreach (TableCell cell in cells)
			{
				int cellHeight = 0;
				// Padding added before a cell by ExpandSpanningCells is taken off, so an earlier
				// expansion does not feed back into the row height.
				cellHeight = ((!ReferenceOrientationHelper.AreBlocksOrientationDifferent(this, cell)) ? (cell.blockSize - cell.GetExtraBpdBefore()) : (cell.startOffset - cell.GetExtraBpdBefore()));
				if (cell.GetRowSpan() == 1 || allSpanning)
				{
					blockSize = System.Math.Max(blockSize, cellHeight);
				}
			}
		}
		bool separateBorder = AreaUtil.IsSeparateBorder(this);
		if (separateBorder)
		{
			blockSize += base.getSpaceBeforeAndAfter();
		}
		else
		{
			blockSize += getNonContentExtent();
		}
		// The end border width is added only when borders are separate, the row has cells and the
		// border is not suppressed.
		if (cells.Count > 0 && separateBorder && !isBorderSuppressed())
		{
			blockSize += AreaUtil.GetBorderEndWidth(this);
		}
		PrepareRows(rc);
	}

	public override void dumpBorders()
	{
		foreach (TableCell item in cells)
		{
			item.dumpBorders();
		}
	}

	public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage)
	{
		foreach (TableCell item in cells)
		{
			if (item.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Unless the context is complete, every cell must be splittable, or null is returned. The head
	/// is a clone with an empty cell list; each cell either moves whole into the head or is split,
	/// and this row keeps the rest.
	/// </summary>
	public override BlockBox getAreaImpl(PageLayoutState context)
	{
		bool canSplit = true;
		if (context.IsComplete)
		{
			canSplit = true;
		}
		else
		{
			foreach (TableCell item in cells)
			{
				if (!item.canBeSplit(context))
				{
					canSplit = false;
					break;
				}
			}
		}
		if (!canSplit)
		{
			return null;
		}
		cloneCells = false;
		TableRow head = (TableRow)Clone();
		cloneCells = true;
		head.cloneCells = true;
		head.initialiseHead(this);
		if (cells.Count == 0)
		{
			return head;
		}
		// Example: PageCount 500, spaceAfter 10 and StartPage 40 leave 450 for the cells.
		int budget = context.PageCount - spaceAfter - context.StartPage;
		PageLayoutState cellState = new PageLayoutState(context);
		cellState.PageCount = budget;
		cellState.IsComplete = context.IsComplete && head.cells.Count == 0;
		bool headEmpty = true;
		bool anyContent = false;
		for (int i = 0; i < cells.Count; i++)
		{
			TableCell cell = (TableCell)cells[i];
			bool wasSplit = cell.hasBeenSplit();
			if (!anyContent && !cell.isEmpty())
			{
				anyContent = true;
			}
			int cellHeight = cell.blockSize;
			if (cellHeight <= cellState.PageCount)
			{
				headEmpty = false;
				// If the cell has a forced page break inside, it is split at that break instead of
				// being moved whole. When getArea gives nothing back, the cell is treated as if it had
				// no break.
				if (cell.containsChildrenWithPageBreaks(currentlyAtTopOfPage: false))
				{
					TableCell breakPart = (TableCell)cell.getArea(context);
					if (breakPart != null)
					{
						if (wasSplit)
						{
							breakPart.setSplitState(1);
						}
						else
						{
							breakPart.setSplitState(0);
						}
						breakPart.CopyCellFlags(cell);
						breakPart.setParent(this);
						breakPart.inheritFromSource(cell);
						breakPart.copyBorderSet(cell);
						breakPart.layoutTraits = (CellBorders)cell.layoutTraits.Clone();
						breakPart.clearAfterBorderIfUndefined();
						cell.setSplitState(2);
						cell.clearBeforeBorderIfUndefined();
						head.AddCell(breakPart);
					}
					else
					{
						head.AddCell(cell);
						context.IsComplete = false;
						if (wasSplit)
						{
							cell.setSplitState(1);
						}
						else
						{
							cell.setSplitState(0);
						}
						TableCell continuation = new TableCell(this.context);
						continuation.CopyCellFlags(cell);
						continuation.setParent(this);
						continuation.inheritFromSource(cell);
						continuation.copyLayoutFrom(cell);
						continuation.layoutTraits = (CellBorders)cell.layoutTraits.Clone();
						continuation.setSplitState(2);
						continuation.copyBorderSet(cell);
						cell.clearAfterBorderIfUndefined();
						continuation.clearBeforeBorderIfUndefined();
						cells[i] = continuation;
					}
				}
				else
				{
					// A cell that fits moves whole into the head; this row keeps a new
					// continuation cell with split state 2, and the head part gets 1 if the cell
					// was already split, else 0.
					head.AddCell(cell);
					context.IsComplete = false;
					if (wasSplit)
					{
						cell.setSplitState(1);
					}
					else
					{
						cell.setSplitState(0);
					}
					TableCell continuation = new TableCell(this.context);
					continuation.CopyCellFlags(cell);
					continuation.setParent(this);
					continuation.inheritFromSource(cell);
					continuation.copyLayoutFrom(cell);
					continuation.layoutTraits = (CellBorders)cell.layoutTraits.Clone();
					continuation.setSplitState(2);
					continuation.copyBorderSet(cell);
					cell.clearAfterBorderIfUndefined();
					continuation.clearBeforeBorderIfUndefined();
					cells[i] = continuation;
				}
				continue;
			}
			// A cell taller than the budget is split with getArea against the reduced budget. A null
			// result means nothing fits, so the head gets an empty placeholder with the same flags
			// and borders, and the whole cell stays in this row.
			wasSplit = cell.hasBeenSplit();
			bool wasEmpty = cell.isEmpty();
			TableCell part = (TableCell)cell.getArea(cellState);
			if (part == null)
			{
				TableCell placeholder = new TableCell(this.context);
				placeholder.CopyCellFlags(cell);
				placeholder.setParent(this);
				placeholder.inheritFromSource(cell);
				placeholder.copyLayoutFrom(cell);
				placeholder.layoutTraits = (CellBorders)cell.layoutTraits.Clone();
				if (wasSplit)
				{
					placeholder.setSplitState(1);
				}
				else
				{
					placeholder.setSplitState(0);
				}
				placeholder.copyBorderSet(cell);
				head.AddCell(placeholder);
				cell.setSplitState(2);
				cell.clearBeforeBorderIfUndefined();
				placeholder.clearAfterBorderIfUndefined();
			}
			else
			{
				if (!wasEmpty)
				{
					headEmpty = false;
				}
				if (wasSplit)
				{
					part.setSplitState(1);
				}
				else
				{
					part.setSplitState(0);
				}
				part.CopyCellFlags(cell);
				part.setParent(this);
				part.inheritFromSource(cell);
				part.copyBorderSet(cell);
				part.layoutTraits = (CellBorders)cell.layoutTraits.Clone();
				part.clearAfterBorderIfUndefined();
				cell.setSplitState(2);
				cell.clearBeforeBorderIfUndefined();
				head.AddCell(part);
			}
		}
		// A head made only of empty parts is dropped when the row has content, so nothing is
		// placed that holds no content.
		if (headEmpty)
		{
			if (anyContent)
			{
				return null;
			}
		}
		if (head.cells.Count == 0)
		{
			return null;
		}
		// Multi-row cells are split only once the head is known to be kept.
		SplitSpanningCells(cellState, head);
		return head;
	}

	/// <summary>
	/// Works on a copy of spanningCells and removes the split cells only after the loop. Each
	/// cell's budget is raised by how far the cell exceeds the head body's height; cells not owned
	/// by a row, or whose head is not in a TableBody, are skipped.
	/// </summary>
	private void SplitSpanningCells(PageLayoutState a, TableRow b)
	{
		if (spanningCells == null || spanningCells.Size() == 0)
		{
			return;
		}
		VisitableList splitCells = new VisitableList();
		VisitableList spanning = new VisitableList(spanningCells);
		int budget = a.PageCount;
		foreach (TableCell item in spanning)
		{
			bool wasSplit = item.hasBeenSplit();
			getParent();
			FormattingObject headParent = b.getParent();
			FormattingObject owner = item.getParent();
			if (!(owner is TableRow))
			{
				continue;
			}
			TableRow ownerRow = (TableRow)owner;
			if (!(headParent is TableBody))
			{
				continue;
			}
			TableBody headBody = (TableBody)headParent;
			headBody.recalcBpdIfUnlocked(a.RenderContext);
			int excess = item.blockSize - headBody.blockSize;
			// Example: budget 400, cell 250 and body 180 give 470; a.PageCount keeps this value
			// after the method returns.
			a.PageCount = budget + excess;
			TableCell part = (TableCell)item.getArea(a);
			if (part == null)
			{
				TableCell placeholder = new TableCell(context);
				placeholder.CopyCellFlags(item);
				placeholder.setParent(this);
				placeholder.inheritFromSource(item);
				placeholder.copyLayoutFrom(item);
				placeholder.layoutTraits = (CellBorders)item.layoutTraits.Clone();
				if (wasSplit)
				{
					placeholder.setSplitState(1);
				}
				else
				{
					placeholder.setSplitState(0);
				}
				placeholder.copyBorderSet(item);
				b.AddCell(placeholder);
				item.setSplitState(2);
				item.clearBeforeBorderIfUndefined();
				placeholder.clearAfterBorderIfUndefined();
				continue;
			}
			// The head part takes the cell's slot in its owner row, the rest moves into this row
			// as a one-row cell, and the head row records the part as spanning.
			ownerRow.ReplaceCell(item, part);
			if (wasSplit)
			{
				part.setSplitState(1);
			}
			else
			{
				part.setSplitState(0);
			}
			part.CopyCellFlags(item);
			part.setParent(ownerRow);
			part.inheritFromSource(item);
			part.copyBorderSet(item);
			part.layoutTraits = (CellBorders)item.layoutTraits.Clone();
			item.setSplitState(2);
			item.clearBeforeBorderIfUndefined();
			part.clearAfterBorderIfUndefined();
			AddCell(item);
			item.ClearRowSpan();
			splitCells.AddItem(item);
			b.AddSpanningCell(part);
		}
		foreach (TableCell current in splitCells)
		{
			spanningCells.Remove(current);
		}
	}

	/// <summary>
	/// Replaces only the first slot holding the same object; a cell not found changes nothing.
	/// </summary>
	private void ReplaceCell(TableCell a, TableCell b)
	{
		if (cells == null)
		{
			return;
		}
		for (int i = 0; i < cells.Size(); i++)
		{
			if (object.ReferenceEquals(a, cells[i]))
			{
				cells[i] = b;
				break;
			}
		}
	}

	/// <summary>
	/// Collects footnotes into the given list in cell order.
	/// </summary>
	public override void getNestedFootnotes(VisitableList here)
	{
		if (cells == null)
		{
			return;
		}
		foreach (TableCell item in cells)
		{
			item.getNestedFootnotes(here);
		}
	}

	public override void getNestedFootnoteAnchorIds(VisitableList here)
	{
		if (cells == null)
		{
			return;
		}
		foreach (TableCell item in cells)
		{
			item.getNestedFootnoteAnchorIds(here);
		}
	}

	public IObjectWriter getWriter()
	{
		return TableRowBlockWriter.Instance();
	}

	public override int getImpliedIPDOfChildren()
	{
		int widest = 0;
		if (cells != null)
		{
			foreach (TableCell item in cells)
			{
				widest = System.Math.Max(widest, item.getImpliedIPD());
			}
		}
		return widest;
	}

	/// <summary>
	/// If this row is empty, all of the other row's cells move to the front in their order;
	/// otherwise cells are paired by position and extra cells in either row are left alone. Returns
	/// true in all three paths.
	/// </summary>
	public override bool prependImpl(FormattingObject other)
	{
		TableRow otherRow = (TableRow)other;
		if (otherRow.cells == null || otherRow.cells.Size() == 0)
		{
			return true;
		}
		if (cells == null || cells.Size() == 0)
		{
			while (otherRow.cells.Size() > 0)
			{
				TableCell moved = (TableCell)otherRow.cells.RemoveLast();
				moved.setParent(this);
				cells.PushFirst(moved);
			}
			return true;
		}
		for (int i = 0; i < cells.Size(); i++)
		{
			if (i < cells.Size() && i < otherRow.cells.Size())
			{
				TableCell cell = (TableCell)cells.GetAt(i);
				TableCell otherCell = (TableCell)otherRow.cells.GetAt(i);
				cell.prependSibling(otherCell);
			}
		}
		return true;
	}

	/// <summary>
	/// The visitor sees the row before its cells.
	/// </summary>
	public override void accept(IVisitor visitor)
	{
		visitor.visit(this);
		if (cells != null)
		{
			cells.accept(visitor);
		}
	}
}
