/// <summary>
/// Span area with several columns; each block's column index comes from getPageSequenceValue.
/// </summary>
internal partial class MultiColumnSpanArea : SpanAreaBase, ContainerWrapper
{
	/// <summary>
	/// Length of every per-column array here; a block whose getPageSequenceValue falls outside 0 to
	/// columnCount-1 is ignored.
	/// </summary>
	private int columnCount;

	public MultiColumnSpanArea(PdfWriter rc)
		: base(rc)
	{
	}

	/// <summary>
	/// Hands blocks of one column back to pending. If every block keeps with next, primary or
	/// secondary, which also holds for an empty column, all of them move only when the non-special
	/// region already has top-level blocks, and firstBlocks is left alone. Otherwise only the
	/// trailing kept blocks move and the last unkept block becomes firstBlocks[column].
	/// </summary>
	private void MoveKeptBlocks(VisitableList pending, VisitableList[] columnBlocks, BlockBox[] firstBlocks, int column)
	{
		bool allKept = true;
		foreach (BlockBox item in columnBlocks[column])
		{
			FlagSet keepWithNext = item.getKeepWithNext();
			if (!keepWithNext.IsPrimary && !keepWithNext.IsSecondary)
			{
				allKept = false;
				break;
			}
		}
		if (allKept)
		{
			bool regionHasBlocks = false;
			RegionArea nonSpecialRegion = getNonSpecialRegion();
			if (nonSpecialRegion != null)
			{
				VisitableList topLevelBlocks = nonSpecialRegion.getTopLevelBlocks();
				if (topLevelBlocks != null && !topLevelBlocks.IsEmptyList())
				{
					regionHasBlocks = true;
				}
			}
			if (regionHasBlocks)
			{
				// Taking from the end and pushing to the front keeps order: column [A,B,C] and
				// pending [X] become pending [A,B,C,X].
				while (columnBlocks[column].Size() > 0)
				{
					BlockBox block = (BlockBox)columnBlocks[column].PeekLast();
					pending.PushFirst(block);
					columnBlocks[column].RemoveLast();
				}
			}
		}
		if (allKept)
		{
			return;
		}
		// Example: [A, B kept, C kept] moves B and C to the front of pending and records A.
		while (columnBlocks[column].Size() > 0)
		{
			BlockBox last = (BlockBox)columnBlocks[column].PeekLast();
			FlagSet lastKeepWithNext = last.getKeepWithNext();
			if (lastKeepWithNext.IsPrimary || lastKeepWithNext.IsSecondary)
			{
				pending.PushFirst(last);
				columnBlocks[column].RemoveLast();
				continue;
			}
			firstBlocks[column] = last;
			break;
		}
	}

	/// <summary>
	/// Takes each column's first block in blocks order; if any has "retain" under property 84's
	/// sub-value 284, only those compete and a single one wins outright, otherwise all column
	/// firsts compete on trailing space.
	/// </summary>
	public override BlockBox getLargestFirstBlockAfterFormatting()
	{
		BlockBox[] firstByColumn = new BlockBox[columnCount];
		foreach (BlockBox item in blocks)
		{
			int column = item.getPageSequenceValue();
			if (column >= 0 && column < firstByColumn.Length && firstByColumn[column] == null)
			{
				firstByColumn[column] = item;
			}
		}
		VisitableList retained = new VisitableList();
		for (int i = 0; i < firstByColumn.Length; i++)
		{
			if (firstByColumn[i] != null && "retain".Equals(firstByColumn[i].getProperty(84).get(284).getString(firstByColumn[i])))
			{
				retained.AddItem(firstByColumn[i]);
			}
		}
		if (retained.Size() > 0)
		{
			if (retained.Size() == 1)
			{
				return (BlockBox)retained.PeekFirst();
			}
			return FindLargestBlock(retained);
		}
		return FindLargestBlock(firstByColumn);
	}

	/// <summary>
	/// Returns the candidate whose space after, measured by SpaceBlockCursor, has the highest
	/// optimum; nulls are skipped, ties keep the earlier column, and all-null input gives null.
	/// </summary>
	private BlockBox FindLargestBlock(BlockBox[] candidates)
	{
		BlockBox result = null;
		SpaceRange largest = null;
		for (int i = 0; i < candidates.Length; i++)
		{
			if (candidates[i] != null)
			{
				SpaceBlockCursor cursor = new SpaceBlockCursor();
				cursor.PopulateAfter(candidates[i]);
				if (largest == null)
				{
					largest = cursor.GetSpacing();
					result = candidates[i];
					continue;
				}
				SpaceRange spacing = cursor.GetSpacing();
				if (spacing.GetOptimum() > largest.GetOptimum())
				{
					largest = spacing;
					result = candidates[i];
				}
			}
		}
		return result;
	}

	private BlockBox FindLargestBlock(VisitableList candidates)
	{
		BlockBox[] candidateArray = new BlockBox[candidates.Size()];
		int index = 0;
		foreach (BlockBox item in candidates)
		{
			candidateArray[index++] = item;
		}
		return FindLargestBlock(candidateArray);
	}

	/// <summary>
	/// Mirror of the first-block search: later blocks overwrite earlier ones so each column keeps
	/// its last, and property 85 is checked for "retain".
	/// </summary>
	public override BlockBox getLargestLastBlockAfterFormatting()
	{
		BlockBox[] lastByColumn = new BlockBox[columnCount];
		foreach (BlockBox item in blocks)
		{
			int column = item.getPageSequenceValue();
			if (column >= 0 && column < lastByColumn.Length)
			{
				lastByColumn[column] = item;
			}
		}
		VisitableList retained = new VisitableList();
		for (int i = 0; i < lastByColumn.Length; i++)
		{
			if (lastByColumn[i] != null && "retain".Equals(lastByColumn[i].getProperty(85).get(284).getString(lastByColumn[i])))
			{
				retained.AddItem(lastByColumn[i]);
			}
		}
		if (retained.Size() > 0)
		{
			if (retained.Size() == 1)
			{
				return (BlockBox)retained.PeekFirst();
			}
			return FindLargestBlock(retained);
		}
		return FindLargestBlock(lastByColumn);
	}

	/// <summary>
	/// Moves each block sideways into its mirrored column, shift = x of column (count - 1 - c)
	/// minus x of column c. With three columns at x 0, 100 and 200, column 0 shifts +200, column 1
	/// stays, column 2 shifts -200. region must be an AreaRegion or the cast throws.
	/// </summary>
	public override void reverseColumnsforRTL(PdfWriter rc, RegionArea region)
	{
		AreaRegion areaRegion = (AreaRegion)region;
		ExcludedArea[] columnAreas = new ExcludedArea[columnCount];
		for (int j = 0; j < columnCount; j++)
		{
			columnAreas[j] = areaRegion.GetColumnArea(rc, region, j, blockloopflag: false);
		}
		foreach (BlockBox item in blocks)
		{
			int column = item.getPageSequenceValue();
			if (column >= 0 && column < columnCount)
			{
				int mirrored = columnCount - column - 1;
				int shift = columnAreas[mirrored].xPosition - columnAreas[column].xPosition;
				item.offsetBy(shift, 0);
			}
		}
	}
}
