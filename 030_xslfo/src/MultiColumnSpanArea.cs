/// <summary>
/// Span area with several columns; each block's column index comes from copyPageSequenceProperty.
/// </summary>
internal partial class MultiColumnSpanArea : SpanAreaBase, ContainerWrapper
{
	private int columnCount;

	public MultiColumnSpanArea(PdfWriter rc)
		: base(rc)
	{
	}

	/// <summary>
	/// When every block in the column has a keep-with-next, the whole column moves to pending, but
	/// only if the non-special region already holds top-level blocks. Otherwise the trailing
	/// keep-with-next blocks move, and the first block without one is recorded.
	/// </summary>
	private void MoveKeptBlocks(VisitableList pending, VisitableList[] columnBlocks, BlockBox[] firstBlocks, int column)
	{
		bool flag = true;
		foreach (BlockBox item in columnBlocks[column])
		{
			FlagSet keepWithNext = item.getKeepWithNext();
			if (!keepWithNext.IsPrimary && !keepWithNext.IsSecondary)
			{
				flag = false;
				break;
			}
		}
		if (flag)
		{
			bool flag2 = false;
			RegionArea obj = getNonSpecialRegion();
			if (obj != null)
			{
				VisitableList topLevelBlocks = obj.getTopLevelBlocks();
				if (topLevelBlocks != null && !topLevelBlocks.IsEmptyList())
				{
					flag2 = true;
				}
			}
			if (flag2)
			{
				// Taking from the end and pushing to the front keeps the blocks in their original
				// order in pending.
				while (columnBlocks[column].Size() > 0)
				{
					BlockBox obj2 = (BlockBox)columnBlocks[column].PeekLast();
					pending.PushFirst(obj2);
					columnBlocks[column].RemoveLast();
				}
			}
		}
		if (flag)
		{
			return;
		}
		while (columnBlocks[column].Size() > 0)
		{
			BlockBox obj3 = (BlockBox)columnBlocks[column].PeekLast();
			FlagSet keepWithNext2 = obj3.getKeepWithNext();
			if (keepWithNext2.IsPrimary || keepWithNext2.IsSecondary)
			{
				pending.PushFirst(obj3);
				columnBlocks[column].RemoveLast();
				continue;
			}
			firstBlocks[column] = obj3;
			break;
		}
	}

	/// <summary>
	/// The first block seen in each column wins. Blocks whose column index is out of range are
	/// ignored.
	/// </summary>
	public override BlockBox getLargestFirstBlockAfterFormatting()
	{
		BlockBox[] array = new BlockBox[columnCount];
		foreach (BlockBox item in blocks)
		{
			int num = item.copyPageSequenceProperty();
			if (num >= 0 && num < array.Length && array[num] == null)
			{
				array[num] = item;
			}
		}
		VisitableList obj = new VisitableList();
		for (int i = 0; i < array.Length; i++)
		{
			// Columns whose property holds "retain" take priority. With exactly one such column,
			// its block is returned without comparing spacing.
			if (array[i] != null && "retain".Equals(array[i].getProperty(84).get(284).getString(array[i])))
			{
				obj.AddItem(array[i]);
			}
		}
		if (obj.Size() > 0)
		{
			if (obj.Size() == 1)
			{
				return (BlockBox)obj.PeekFirst();
			}
			return FindLargestBlock(obj);
		}
		return FindLargestBlock(array);
	}

	/// <summary>
	/// Picks the block whose after-spacing has the largest optimum. On a tie the earlier column is
	/// kept, and null slots are skipped.
	/// </summary>
	private BlockBox FindLargestBlock(BlockBox[] candidates)
	{
		BlockBox result = null;
		SpaceRange obj = null;
		for (int i = 0; i < candidates.Length; i++)
		{
			if (candidates[i] != null)
			{
				SpaceBlockCursor obj2 = new SpaceBlockCursor();
				obj2.PopulateAfter(candidates[i]);
				if (obj == null)
				{
					obj = obj2.GetSpacing();
					result = candidates[i];
					continue;
				}
				SpaceRange obj3 = obj2.GetSpacing();
				if (obj3.GetOptimum() > obj.GetOptimum())
				{
					obj = obj3;
					result = candidates[i];
				}
			}
		}
		return result;
	}

	private BlockBox FindLargestBlock(VisitableList candidates)
	{
		BlockBox[] array = new BlockBox[candidates.Size()];
		int num = 0;
		foreach (BlockBox item in candidates)
		{
			array[num++] = item;
		}
		return FindLargestBlock(array);
	}

	/// <summary>
	/// Unlike the first-block variant, a later block overwrites an earlier one, so the last block
	/// of each column is kept.
	/// </summary>
	public override BlockBox getLargestLastBlockAfterFormatting()
	{
		BlockBox[] array = new BlockBox[columnCount];
		foreach (BlockBox item in blocks)
		{
			int num = item.copyPageSequenceProperty();
			if (num >= 0 && num < array.Length)
			{
				array[num] = item;
			}
		}
		VisitableList obj = new VisitableList();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] != null && "retain".Equals(array[i].getProperty(85).get(284).getString(array[i])))
			{
				obj.AddItem(array[i]);
			}
		}
		if (obj.Size() > 0)
		{
			if (obj.Size() == 1)
			{
				return (BlockBox)obj.PeekFirst();
			}
			return FindLargestBlock(obj);
		}
		return FindLargestBlock(array);
	}

	/// <summary>
	/// Mirrors columns for right-to-left. With 3 columns, a block in column 0 moves by the x offset
	/// between column 2 and column 0.
	/// </summary>
	public override void reverseColumnsforRTL(PdfWriter rc, RegionArea region)
	{
		AreaRegion obj = (AreaRegion)region;
		ExcludedArea[] array2 = new ExcludedArea[columnCount];
		for (int j = 0; j < columnCount; j++)
		{
			array2[j] = obj.GetColumnArea(rc, region, j, blockloopflag: false);
		}
		foreach (BlockBox item in blocks)
		{
			int num = item.copyPageSequenceProperty();
			if (num >= 0 && num < columnCount)
			{
				int num2 = columnCount - num - 1;
				int shift = array2[num2].xPosition - array2[num].xPosition;
				item.offsetBy(shift, 0);
			}
		}
	}
}
