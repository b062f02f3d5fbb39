/// <summary>
/// The region-body of a page. Its footnotes are laid out at its foot, below the footnote
/// separator, and the room they take is no longer available to the flow.
/// </summary>
internal class BodyRegionArea : RegionArea
{
	private FootnoteRegion footnotes;
	private FootnoteSeparatorRegion separator;
	private int footnoteHeight;
	private int separatorHeight;

	public BodyRegionArea(PdfWriter rc, Page page, string name, RegionType type)
		: base(rc, page, name, type)
	{
		footnotes = new FootnoteRegion(rc, page);
		footnotes.setParent(this);
		separator = new FootnoteSeparatorRegion(rc, page);
		separator.setParent(this);
	}

	public override FootnoteRegion getFootnoteRegion()
	{
		return footnotes;
	}

	public override FootnoteSeparatorRegion getFootnoteSeparatorRegion()
	{
		return separator;
	}

	public override bool hasFootnotes()
	{
		return !footnotes.IsBlockListEmpty();
	}

	public override int getCountOfFootnotes()
	{
		return footnotes.getTopLevelBlocks().Size();
	}

	public override int getHeightOfFootnotes()
	{
		return footnoteHeight;
	}

	public override int getHeightOfFootnoteSeparator()
	{
		return separatorHeight;
	}

	public override void removeFootnote(SequencedBlock fn)
	{
		footnotes.RemoveBlock(fn);
	}

	/// <summary>
	/// Lays the footnotes out across the body's content width and measures them.
	/// </summary>
	public override void layoutFootnotes()
	{
		place(footnotes, yEnd);
		footnoteHeight = stack(footnotes);
	}

	public override void layoutSeparator()
	{
		place(separator, yEnd);
		separatorHeight = stack(separator);
	}

	/// <summary>
	/// Moves the footnotes to the foot of the body's content rectangle.
	/// </summary>
	public override void positionFootnotes()
	{
		place(footnotes, yEnd - blockEndPosition + footnoteHeight);
		stack(footnotes);
	}

	/// <summary>
	/// Puts the separator right above the footnotes.
	/// </summary>
	public override void positionFootnoteSeparatorRegion()
	{
		if (separator.IsBlockListEmpty())
		{
			return;
		}
		layoutSeparator();
		place(separator, yEnd - blockEndPosition + footnoteHeight + separatorHeight);
		stack(separator);
	}

	private void place(RegionArea area, int top)
	{
		area.xPosition = area.xEnd = xEnd;
		area.yPosition = area.yEnd = top;
		area.startOffset = area.inlineEndPosition = inlineEndPosition;
		area.blockSize = area.blockEndPosition = blockEndPosition;
		area.absoluteOrientation = absoluteOrientation;
	}

	/// <summary>
	/// Stacks the area's blocks from its top and returns how far they reach.
	/// </summary>
	private int stack(RegionArea area)
	{
		VisitableList blocks = area.getTopLevelBlocks();
		EmptyMarker2.FormatBlocks(null, null, context, area, area, blocks, area.blockEndPosition, new SpaceResolver());
		int height = 0;
		foreach (BlockBox block in blocks)
		{
			height += block.blockSize + block.spaceAfter + block.innerStart;
		}
		return height;
	}
}
