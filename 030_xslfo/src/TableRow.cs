using torbera.exceptions;

internal partial class TableRow : BlockBox, System.ICloneable, IHorizontalContainer, IWriterProvider, IVisitable
{
	public bool isMarked;

	private static long nextSerialNumber;

	private long serialNumber;

	private VisitableList spanningCells;

	private VisitableList continuedCells;

	private bool cloneCells = true;

	private byte flags;

	public short columnIndex = -1;

	private VisitableList cells = new VisitableList();

	public TableRow(PdfWriter rc) : base(rc)
	{
		// The serial number wraps to zero before it can overflow, so serial numbers are not
		// guaranteed unique over a very long run.
		if (nextSerialNumber == long.MaxValue)
		{
			nextSerialNumber = 0L;
		}
		TableRow obj = this;
		long num = nextSerialNumber;
		nextSerialNumber = num + 1;
		obj.serialNumber = num;
	}

	public override object Clone()
	{
		TableRow obj = (TableRow)base.Clone();
		if (cells != null)
		{
			if (cloneCells)
			{
				obj.cells = (VisitableList)cells.Clone();
			}
			else
			{
				obj.cells = new VisitableList();
			}
		}
		if (cloneCells)
		{
			if (spanningCells != null)
			{
				obj.spanningCells = (VisitableList)spanningCells.Clone();
			}
			if (continuedCells != null)
			{
				obj.continuedCells = (VisitableList)continuedCells.Clone();
			}
		}
		return obj;
	}

	public long DumpState()
	{
		return serialNumber;
	}

	private bool isBorderSuppressed()
	{
		return (flags & 0x10) != 0;
	}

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
		bool result = "rl-tb".Equals(getProperty(219).getString(this));
		return result;
	}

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
			FormattingObject obj = getParent();
			if (!(obj is TableBody))
			{
				throw new TORBERAException("fo:table elements formatted right to left must have fo:table-column elements defined");
			}
			obj = obj.getParent();
			if (!(obj is TableBlock))
			{
				throw new TORBERAException("fo:table elements formatted right to left must have fo:table-column elements defined");
			}
			TableBlock obj2 = (TableBlock)obj;
			VisitableList obj3 = obj2.getAncestorSpan();
			if (obj3 == null)
			{
				throw new TORBERAException("fo:table elements formatted right to left must have fo:table-column elements defined");
			}
			// Right-to-left placement starts at the last column, so an ancestor span of 4 columns
			// gives a start index of 3. Without column definitions the column count is unknown, so
			// an exception is thrown.
			short columnIndex = (short)obj3.Size();
			if (columnIndex > 0)
			{
				columnIndex--;
			}
			this.columnIndex = columnIndex;
		}
		AddCellRightToLeft(a);
	}

	private void AddCellLeftToRight(TableCell a)
	{
		if (a != null)
		{
			clearLayoutPending();
			a.setParent(this);
			if (a.isPropertySpecified(202))
			{
				// An explicit column number counts from 1 and is stored counting from 0.
				short num = a.getProperty(202).getShort();
				a.hasProperty((short)(num - 1));
			}
			else
			{
				FormattingObject obj = getParent();
				if (obj is TableBody)
				{
					TableBody obj2 = (TableBody)obj;
					VisitableList obj3 = obj2.GetRowSpans();
					if (obj3 != null && obj3.Count > 0)
					{
						// Skips past columns already taken by row spans from rows above. A span
						// that starts at the current column moves placement to just after the
						// span's last column.
						foreach (RowSpanEntry current in obj3)
						{
							if (current.firstColumn == columnIndex)
							{
								columnIndex = (short)(current.lastColumn + 1);
							}
						}
					}
				}
				a.hasProperty(columnIndex);
			}
			// The next cell goes to the column after this one, which takes its column span into
			// account.
			columnIndex = (short)(a.copyPageSequenceProperty() + 1);
			cells.AddItem(a);
		}
	}

	private void AddCellRightToLeft(TableCell a)
	{
		if (a != null)
		{
			clearLayoutPending();
			a.setParent(this);
			if (a.isPropertySpecified(202))
			{
				short num = a.getProperty(202).getShort();
				a.hasProperty((short)(num - 1));
			}
			else
			{
				FormattingObject obj = getParent();
				if (obj is TableBody)
				{
					TableBody obj2 = (TableBody)obj;
					VisitableList obj3 = obj2.GetRowSpans();
					if (obj3 != null && obj3.Count > 0)
					{
						foreach (RowSpanEntry current in obj3)
						{
							if (current.firstColumn <= columnIndex && columnIndex <= current.lastColumn)
							{
								columnIndex = (short)(current.firstColumn - 1);
							}
						}
					}
				}
				a.hasProperty(columnIndex);
			}
			columnIndex = (short)(a.GetColumnIndex() - 1);
			cells.PushFirst(a);
		}
	}

	public int GetCellCount()
	{
		return cells.Count;
	}

	public void AlignCells()
	{
		int num = 0;
		if (AreaUtil.IsSeparateBorder(this))
		{
			num = AreaUtil.GetBorderEndWidth(this);
		}
		// The height left for the cells is the row height minus the border part and whatever dmf
		// returns.
		int num2 = blockSize - num - getNonContentExtent();
		foreach (TableCell item in cells)
		{
			item.ResetExtraBpdExpansion();
			item.ExpandToFitBpd(dl, num2);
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

	public int GetTotalColumnSpan()
	{
		if (cells == null)
		{
			return 0;
		}
		int num = 0;
		foreach (TableCell item in cells)
		{
			int integer = item.getProperty(207).getInteger();
			num += integer;
		}
		return num;
	}

	public override void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent)
	{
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

	public override void performPostLayoutExpansionAndAlignment(PdfWriter rc)
	{
		applyRelativePosition();
		AlignCells();
		foreach (TableCell item in cells)
		{
			item.performPostLayoutExpansionAndAlignment(rc);
		}
	}

	public override void offsetChildren(int x, int y)
	{
		foreach (TableCell item in cells)
		{
			item.shiftPosition(x, y);
			item.offsetChildren(x, y);
		}
	}

	public override int getEstimatedDepth()
	{
		inlineSize = 0;
		if (cells.Count > 0)
		{
			for (int i = 0; i < cells.Size(); i++)
			{
				TableCell obj = (TableCell)cells.GetAt(i);
				// Returns the first non-zero estimate among the cells, not the largest one.
				inlineSize = obj.getEstimatedDepth();
				if (inlineSize > 0)
				{
					break;
				}
			}
		}
		return inlineSize;
	}

	public bool getAncestorRegion()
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

	public int GetMaxRowSpan()
	{
		int num = 0;
		foreach (TableCell item in cells)
		{
			num = System.Math.Max(num, item.GetRowSpan());
		}
		return num;
	}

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
		VisitableList obj = new VisitableList();
		foreach (TableCell item in spanningCells)
		{
			if (item.hasSpaceOrWidthOverride())
			{
				continue;
			}
			int num = item.GetRowSpan();
			ListNode obj2 = b;
			int num2 = 0;
			FormattingObject obj3 = item.getParent();
			// Adds up the heights of this row and the rows before it, up to the cell's row span,
			// and stops at the row that owns the cell. With rowspan 3 and rows of 20, 30 and 40,
			// the rows give 90.
			for (int i = 0; i < num && obj2?.Value != null; obj2 = obj2.Previous, i++)
			{
				num2 += obj2.Value.blockSize;
				if (obj2.Value == obj3)
				{
					break;
				}
			}
			AreaUtil.IsSeparateBorder(this);
			int num3 = item.GetExtraBpdBefore();
			int num4 = item.blockSize - num3;
			// When the rows are shorter than the cell, this row grows by the gap. Cells that were
			// padded earlier in this loop grow by the same amount. When the rows are taller, the
			// cell is padded with extra space before it.
			int num5 = num4 - num2;
			if (num5 > 0)
			{
				blockSize += num5;
				blockEndPosition += num5;
				foreach (TableCell current in obj)
				{
					current.blockSize += num5;
					current.blockEndPosition += num5;
				}
				obj.Clear();
				AlignCells();
			}
			else if (num5 < 0)
			{
				item.SetExtraBpdBefore(-num5);
				item.blockSize -= num3;
				item.blockEndPosition -= num3;
				item.blockSize -= num5;
				item.blockEndPosition -= num5;
				obj.AddItem(item);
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

	public VisitableList getHorizontalChildren()
	{
		VisitableList obj = new VisitableList();
		foreach (TableCell item in cells)
		{
			obj.Add(item);
		}
		return obj;
	}

	public int copyPageSequenceProperty()
	{
		int num = cells.Count;
		foreach (TableCell item in cells)
		{
			// Returns at least the number of cells, or one more than the highest value any cell
			// reports.
			num = System.Math.Max(num, item.copyPageSequenceProperty() + 1);
		}
		return num;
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

	private TableRow[] GetPrecedingRows(int a)
	{
		TableBody obj = getSelfOrLeader();
		if (obj == null)
		{
			return null;
		}
		RowList obj2 = obj.GetRowList();
		if (obj2 == null)
		{
			return null;
		}
		return obj2.GetPrecedingRows(this, a);
	}

	public override void recalcOwnBPDAfterLockCheck(PdfWriter rc)
	{
		if (startOffset == 0)
		{
			return;
		}
		// flag stays true only if every cell spans two or more rows; an empty row also counts. In
		// that case the height comes from the spanning cells, less the heights of the rows above
		// them.
		bool flag = true;
		foreach (TableCell item in cells)
		{
			if (item.GetRowSpan() < 2)
			{
				flag = false;
				break;
			}
		}
		blockSize = 0;
		if (flag && spanningCells != null && spanningCells.Size() > 0)
		{
			int num = 0;
			foreach (TableCell item2 in spanningCells)
			{
				int num2 = item2.blockSize;
				TableRow[] array = GetPrecedingRows(item2.GetRowSpan() - 1);
				if (array != null)
				{
					for (int i = 0; i < array.Length; i++)
					{
						if (array[i] != null)
						{
							num2 -= array[i].blockSize;
						}
					}
				}
				num = System.Math.Max(num, num2);
			}
			blockSize += num;
		}
		if (blockSize == 0)
		{
			foreach (TableCell item3 in cells)
			{
				int num3 = 0;
				// When this row and the cell have different orientations, the cell's startOffset
				// is used instead of its blockSize. In both cases the cell's extra space before is
				// taken off.
				num3 = ((!ReferenceOrientationHelper.AreBlocksOrientationDifferent(this, item3)) ? (item3.blockSize - item3.GetExtraBpdBefore()) : (item3.startOffset - item3.GetExtraBpdBefore()));
				if (item3.GetRowSpan() == 1 || flag)
				{
					blockSize = System.Math.Max(blockSize, num3);
				}
			}
		}
		bool flag2 = AreaUtil.IsSeparateBorder(this);
		if (flag2)
		{
			blockSize += base.getAncestorRegion();
		}
		else
		{
			blockSize += getNonContentExtent();
		}
		if (cells.Count > 0 && flag2 && !isBorderSuppressed())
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

	public override BlockBox getAreaImpl(PageLayoutState context)
	{
		bool flag = true;
		if (context.IsComplete)
		{
			flag = true;
		}
		else
		{
			foreach (TableCell item in cells)
			{
				if (!item.canBeSplit(context))
				{
					flag = false;
					break;
				}
			}
		}
		if (!flag)
		{
			return null;
		}
		// The head is cloned with cloneCells off, so it starts with an empty cell list and no
		// spanning or continued cells. The flag is restored at once so later clones of either row
		// copy their cells again.
		cloneCells = false;
		TableRow obj = (TableRow)Clone();
		cloneCells = true;
		obj.cloneCells = true;
		obj.initialiseHead(this);
		if (cells.Count == 0)
		{
			return obj;
		}
		// Page budget handed to the split cells: the remaining page count minus this row's
		// spaceAfter and the context's StartPage. With PageCount 500, spaceAfter 20 and StartPage
		// 30, each cell may use 450.
		int num = context.PageCount - spaceAfter - context.StartPage;
		PageLayoutState obj2 = new PageLayoutState(context);
		obj2.PageCount = num;
		// The nested state is complete only when the outer one is and the head has no cells. The
		// head is always empty here, since it was cloned without cells.
		obj2.IsComplete = context.IsComplete && obj.cells.Count == 0;
		bool flag2 = true;
		bool flag3 = false;
		for (int i = 0; i < cells.Count; i++)
		{
			TableCell obj3 = (TableCell)cells[i];
			bool flag4 = obj3.hasBeenSplit();
			if (!flag3 && !obj3.isEmpty())
			{
				flag3 = true;
			}
			int num2 = obj3.blockSize;
			// A cell that fits the budget moves whole into the head row. This row then keeps a new
			// empty continuation cell in its slot, so both rows keep the same number of columns.
			if (num2 <= obj2.PageCount)
			{
				flag2 = false;
				// If the cell has a forced page break inside, it is split at that break instead of
				// being moved whole. When dmp gives nothing back, the cell is treated as if it had
				// no break.
				if (obj3.containsChildrenWithPageBreaks(currentlyAtTopOfPage: false))
				{
					TableCell obj4 = (TableCell)obj3.getArea(context);
					if (obj4 != null)
					{
						if (flag4)
						{
							obj4.setSplitState(1);
						}
						else
						{
							obj4.setSplitState(0);
						}
						obj4.CopyCellFlags(obj3);
						obj4.setParent(this);
						obj4.inheritFromSource(obj3);
						obj4.copyBorderSet(obj3);
						obj4.layoutTraits = (CellBorders)obj3.layoutTraits.Clone();
						obj4.clearAfterBorderIfUndefined();
						obj3.setSplitState(2);
						obj3.clearBeforeBorderIfUndefined();
						obj.AddCell(obj4);
					}
					else
					{
						obj.AddCell(obj3);
						context.IsComplete = false;
						if (flag4)
						{
							obj3.setSplitState(1);
						}
						else
						{
							obj3.setSplitState(0);
						}
						TableCell obj5 = new TableCell(this.context);
						obj5.CopyCellFlags(obj3);
						obj5.setParent(this);
						obj5.inheritFromSource(obj3);
						obj5.copyLayoutFrom(obj3);
						obj5.layoutTraits = (CellBorders)obj3.layoutTraits.Clone();
						obj5.setSplitState(2);
						obj5.copyBorderSet(obj3);
						obj3.clearAfterBorderIfUndefined();
						obj5.clearBeforeBorderIfUndefined();
						cells[i] = obj5;
					}
				}
				else
				{
					obj.AddCell(obj3);
					context.IsComplete = false;
					if (flag4)
					{
						obj3.setSplitState(1);
					}
					else
					{
						obj3.setSplitState(0);
					}
					TableCell obj6 = new TableCell(this.context);
					obj6.CopyCellFlags(obj3);
					obj6.setParent(this);
					obj6.inheritFromSource(obj3);
					obj6.copyLayoutFrom(obj3);
					obj6.layoutTraits = (CellBorders)obj3.layoutTraits.Clone();
					obj6.setSplitState(2);
					obj6.copyBorderSet(obj3);
					obj3.clearAfterBorderIfUndefined();
					obj6.clearBeforeBorderIfUndefined();
					cells[i] = obj6;
				}
				continue;
			}
			// A cell taller than the budget is split with dmp against the reduced budget. A null
			// result means nothing fits, so the head gets an empty placeholder with the same flags
			// and borders, and the whole cell stays in this row.
			flag4 = obj3.hasBeenSplit();
			bool flag5 = obj3.isEmpty();
			TableCell obj7 = (TableCell)obj3.getArea(obj2);
			if (obj7 == null)
			{
				TableCell obj8 = new TableCell(this.context);
				obj8.CopyCellFlags(obj3);
				obj8.setParent(this);
				obj8.inheritFromSource(obj3);
				obj8.copyLayoutFrom(obj3);
				obj8.layoutTraits = (CellBorders)obj3.layoutTraits.Clone();
				if (flag4)
				{
					obj8.setSplitState(1);
				}
				else
				{
					obj8.setSplitState(0);
				}
				obj8.copyBorderSet(obj3);
				obj.AddCell(obj8);
				obj3.setSplitState(2);
				obj3.clearBeforeBorderIfUndefined();
				obj8.clearAfterBorderIfUndefined();
			}
			else
			{
				if (!flag5)
				{
					flag2 = false;
				}
				if (flag4)
				{
					obj7.setSplitState(1);
				}
				else
				{
					obj7.setSplitState(0);
				}
				obj7.CopyCellFlags(obj3);
				obj7.setParent(this);
				obj7.inheritFromSource(obj3);
				obj7.copyBorderSet(obj3);
				obj7.layoutTraits = (CellBorders)obj3.layoutTraits.Clone();
				obj7.clearAfterBorderIfUndefined();
				obj3.setSplitState(2);
				obj3.clearBeforeBorderIfUndefined();
				obj.AddCell(obj7);
			}
		}
		// Returns null when no cell put real content into the head but at least one cell is not
		// empty. That way the whole row is pushed to the next page and never leaves an empty head
		// behind.
		if (flag2)
		{
			if (flag3)
			{
				return null;
			}
		}
		if (obj.cells.Count == 0)
		{
			return null;
		}
		SplitSpanningCells(obj2, obj);
		return obj;
	}

	private void SplitSpanningCells(PageLayoutState a, TableRow b)
	{
		if (spanningCells == null || spanningCells.Size() == 0)
		{
			return;
		}
		VisitableList obj = new VisitableList();
		VisitableList obj2 = new VisitableList(spanningCells);
		int num2 = a.PageCount;
		foreach (TableCell item in obj2)
		{
			bool flag = item.hasBeenSplit();
			getParent();
			FormattingObject obj3 = b.getParent();
			FormattingObject obj4 = item.getParent();
			if (!(obj4 is TableRow))
			{
				continue;
			}
			TableRow obj5 = (TableRow)obj4;
			if (!(obj3 is TableBody))
			{
				continue;
			}
			TableBody obj6 = (TableBody)obj3;
			obj6.recalcBpdIfUnlocked(a.RenderContext);
			// The page budget is raised by the amount the spanning cell is taller than the
			// enclosing body. This gives the cell room for the rows it spans above this one.
			int num = item.blockSize - obj6.blockSize;
			a.PageCount = num2 + num;
			TableCell obj7 = (TableCell)item.getArea(a);
			if (obj7 == null)
			{
				TableCell obj8 = new TableCell(context);
				obj8.CopyCellFlags(item);
				obj8.setParent(this);
				obj8.inheritFromSource(item);
				obj8.copyLayoutFrom(item);
				obj8.layoutTraits = (CellBorders)item.layoutTraits.Clone();
				if (flag)
				{
					obj8.setSplitState(1);
				}
				else
				{
					obj8.setSplitState(0);
				}
				obj8.copyBorderSet(item);
				b.AddCell(obj8);
				item.setSplitState(2);
				item.clearBeforeBorderIfUndefined();
				obj8.clearAfterBorderIfUndefined();
				continue;
			}
			// The split head replaces the spanning cell in its owning row. The tail is then added
			// to this row as an ordinary cell with its row span cleared, and it is dropped from
			// spanningCells after the loop. Removing it inside the loop would change the list
			// while it is being walked, so the loop runs over a copy.
			obj5.ReplaceCell(item, obj7);
			if (flag)
			{
				obj7.setSplitState(1);
			}
			else
			{
				obj7.setSplitState(0);
			}
			obj7.CopyCellFlags(item);
			obj7.setParent(obj5);
			obj7.inheritFromSource(item);
			obj7.copyBorderSet(item);
			obj7.layoutTraits = (CellBorders)item.layoutTraits.Clone();
			item.setSplitState(2);
			item.clearBeforeBorderIfUndefined();
			obj7.clearAfterBorderIfUndefined();
			AddCell(item);
			item.ClearRowSpan();
			obj.AddItem(item);
			b.AddSpanningCell(obj7);
		}
		foreach (TableCell current in obj)
		{
			spanningCells.Remove(current);
		}
	}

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
		int num = 0;
		if (cells != null)
		{
			foreach (TableCell item in cells)
			{
				num = System.Math.Max(num, item.getImpliedIPD());
			}
		}
		return num;
	}

	public override bool prependImpl(FormattingObject other)
	{
		TableRow obj = (TableRow)other;
		if (obj.cells == null || obj.cells.Size() == 0)
		{
			return true;
		}
		if (cells == null || cells.Size() == 0)
		{
			// When this row is empty, the other row's cells are moved across from last to first,
			// so they keep their order. Otherwise cells are merged one by one by position, and any
			// cells beyond this row's count are ignored.
			while (obj.cells.Size() > 0)
			{
				TableCell obj2 = (TableCell)obj.cells.RemoveLast();
				obj2.setParent(this);
				cells.PushFirst(obj2);
			}
			return true;
		}
		for (int i = 0; i < cells.Size(); i++)
		{
			if (i < cells.Size() && i < obj.cells.Size())
			{
				TableCell obj3 = (TableCell)cells.GetAt(i);
				TableCell obj4 = (TableCell)obj.cells.GetAt(i);
				obj3.prependSibling(obj4);
			}
		}
		return true;
	}

	public override void accept(IVisitor visitor)
	{
		visitor.visit(this);
		if (cells != null)
		{
			cells.accept(visitor);
		}
	}
}
