/*
 * Implements the shared layout behaviour of block-level formatting objects. It decides whether a
 * block can be split at a page boundary, builds the area that fits through getArea and the
 * getAreaImpl hook, raises blocks to their minimum sizes, and positions a block and its children.
 * canBeSplit and getArea both test the leading space and the non-content extent against a
 * PageLayoutState. They then build a second "remaining" state whose PageCount is the room left for
 * content, and pass it to children or to getAreaImpl. Small boolean states are packed into the
 * flags byte, and cachedBpdLimit and relativePositionApplied keep results computed once.
 */
using System;
using System.Collections;
using xslfo;
using xslfo.properties;

internal abstract partial class BlockBox : FormattingObject, IBordered, IBlockLevelNode, IDepthEstimable, ISplittable, System.ICloneable, IVisitable
{
	public abstract void performPostLayoutExpansionAndAlignment(PdfWriter rc);
	/// <summary>
	/// Returns true only when property 3 resolves to "absolute" or "fixed". Any other string,
	/// including null, gives false.
	/// </summary>
	public virtual bool isAbsolutelyPositioned()
	{
		string position = getProperty(3).getString(this);
		return "absolute".Equals(position) || "fixed".Equals(position);
	}

	/// <summary>
	/// A plain boolean kept apart from flags and reached only through SetFlagEight and
	/// GetFlagEight.
	/// </summary>
	private bool flagEight = false;

	/// <summary>
	/// Zero means not yet computed, so getBpdLimit recomputes on every call a limit that evaluates
	/// to zero.
	/// </summary>
	private int cachedBpdLimit = 0;

	/// <summary>
	/// Bit 1 holds border suppression, bit 4 at-page-top, and bit 8 the value behind SetFlagOne.
	/// Setters turn a bit on with OR and turn it off with XOR only when it is already on, so other
	/// bits are left unchanged.
	/// </summary>
	private byte flags;

	/// <summary>
	/// sc starts at zero. All other state comes from the FormattingObject constructor.
	/// </summary>
	public BlockBox(PdfWriter rc) : 
		base(rc)
	{
		sc = 0;
	}

	/// <summary>
	/// Returns the base clone cast to BlockBox. No BlockBox field gets any further handling here.
	/// </summary>
	public override System.Object Clone()
	{
		BlockBox clone;
		clone = (BlockBox)base.Clone();
		return clone;
	}

	/// <summary>
	/// Clearing tests the bit before the XOR, because XOR on a bit that is already clear would set
	/// it.
	/// </summary>
	public void setBorderSuppressed(bool value)
	{
		if(value)
		{
			flags |= 1;
			return;
		}
		if((flags & 1) != 0)
		{
			flags ^= 1;
		}
	}

	public bool getBorderSuppressed()
	{
		return (flags & 1) != 0;
	}
	protected abstract VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit();
	/// <summary>
	/// Both properties are read through getMps on this block, and the result is not clamped.
	/// Example: value 100000 with properties of 5000 and 3000 gives 92000, and it could go below
	/// zero.
	/// </summary>
	protected int subtractProperties(int value, System.Int16 firstProperty, System.Int16 secondProperty)
	{
		int first;
		int second;
		int result;
		first = this.getProperty(firstProperty).getMps(this);
		second = this.getProperty(secondProperty).getMps(this);
		result = (value - first) - second;
		return result;
	}

	/// <summary>
	/// Borders are painted only when borderSet reports some. The background painter runs every
	/// time, writes into append and sends background images to putBackgroundImagesHere.
	/// </summary>
	public virtual void getBorders(PdfWriter rc, LayoutBlock append, VisitableList putBackgroundImagesHere, bool backgroundOnly)
	{
		BorderPainter borderPainter;
		BackgroundPainter backgroundPainter;
		if(borderSet.hasAny())
		{
			borderPainter = rc.PaintPath(this, this, layoutTraits, append);
			borderPainter.PaintBorders(rc, this, backgroundOnly);
		}
		backgroundPainter = rc.PaintShape(this, this, layoutTraits, append, putBackgroundImagesHere);
		backgroundPainter.paintBackground(rc, this, backgroundOnly);
	}

	/// <summary>
	/// Sums the outer before extent, the largest after border and the space after. Example: 2000 +
	/// 1000 + 3000 = 6000. canBeSplit and getArea store this sum in StartPage.
	/// </summary>
	public int getNonContentExtent()
	{
		int extent;
		int after;
		extent = getOuterBeforeExtent();
		after = getSpaceAfter();
		extent += getMaxBorderAfter();
		extent += after;
		return extent;
	}

	/// <summary>
	/// Adds the after border width and the after margin to the leading extent. getImpliedIPD adds
	/// getCombinedMps to this total.
	/// </summary>
	public int getExtentThroughMarginAfter()
	{
		int extent;
		int margin;
		extent =  getLeadingExtent();
		margin =  getMarginAfter();
		extent += getBorderAfterWidth();
		extent += margin;
		return extent;
	
	}

	protected int getSpaceBeforeAndAfter()
	{
		int spacing;
		spacing	= getSpaceBefore() + getSpaceAfter();
		return spacing;
	}

	/// <summary>
	/// Walks up getParent until it finds an AbstractFoNode. It throws TORBERAException if the chain
	/// ends first, so it never returns null.
	/// </summary>
	public AbstractFoNode findParentNode()
	{
		FormattingObject ancestor;
		for(ancestor =  getParent(); ancestor != null && !(ancestor is AbstractFoNode); ancestor = ancestor.getParent())
		{
		}
		if(ancestor == null)
		{
			throw new torbera.exceptions.TORBERAException("Cannot locate parent flow of block");
		}
		return(AbstractFoNode)ancestor;
	}
	/// <summary>
	/// The same walk as findParentNode, but it stops at the first FlowNode.
	/// </summary>
	public FlowNode findParentFlow()
	{
		FormattingObject ancestor;
		for(ancestor = getParent(); ancestor != null && !(ancestor is FlowNode); ancestor = ancestor.getParent())
		{
		}
		if(ancestor == null)
		{
			throw new torbera.exceptions.TORBERAException("Cannot locate parent flow of block");
		}
		return(FlowNode)ancestor;
	}

	public override void dumpPosition()
	{
	}
	public int addTotalBlockExtent(int value)
	{
		return value + getTotalBlockExtent();
	}

	public virtual void processBeforeCalculatingIndents(PdfWriter rc)
	{
	}
	/// <summary>
	/// This base version calculates traits for this block only and does not visit children.
	/// </summary>
	public virtual void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent)
	{
		base.calculateTraits(orientationOfParent);
	}

	public override System.String getBlockDescriptionForErrorMessages()
	{
		return "block";
	}
	/// <summary>
	/// The base returns null, which getArea treats as "nothing fits".
	/// </summary>
	public virtual BlockBox getAreaImpl(PageLayoutState context)
	{
		return null;
	}
	/// <summary>
	/// True when spaceAfter exceeds context.PageCount and the context is not IsComplete. An
	/// IsComplete context lets the block go on, and getArea relies on this when it retries with
	/// zero space.
	/// </summary>
	private bool spaceDoesNotFit(PageLayoutState context)
	{
		if(spaceAfter > context.PageCount
		   && !context.IsComplete)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// The same test made with StartPage, which callers set to getNonContentExtent just before the
	/// call.
	/// </summary>
	private bool extentDoesNotFit(PageLayoutState context)
	{
		if (context.StartPage > context.PageCount
		    && !context.IsComplete)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// When remaining is not IsRestricted, a keep-together block refuses a split only if the
	/// context is not IsComplete and blockSize exceeds remaining.PageCount. When it is restricted,
	/// the IsComplete exemption does not apply. Example: blockSize 50000 against 40000 remaining
	/// with keep-together set gives true.
	/// </summary>
	private bool keepTogetherPreventsSplit(PageLayoutState context, PageLayoutState remaining)
	{
		if(!remaining.IsRestricted)
		{
			if(base.shouldKeepTogether(remaining.PageCount)
			   && !context.IsComplete)
			{
				if(blockSize > remaining.PageCount)
				{
					return true;
				}
				return false;
			}
			return false;
		}
		if(base.shouldKeepTogether(remaining.PageCount))
		{
			if(blockSize > remaining.PageCount)
			{
				return true;
			}
			return false;
		}
		return false;
	}
	/// <summary>
	/// The base never refuses a split because of these counts.
	/// </summary>
	protected virtual bool widowsAndOrphansPreventSplit(int widows, int orphans)
	{
		return false;
	}
	/// <summary>
	/// Null here makes canSplitChildren return false.
	/// </summary>
	protected virtual System.Collections.IList getChildrenForSplitting()
	{
		return null;
	}
	/// <summary>
	/// Both sizes are zero by default. canBeSplit subtracts them from the remaining room.
	/// </summary>
	protected virtual int sizeOfHeader()
	{
		return 0;
	}
	protected virtual int sizeOfTrailer()
	{
		return 0;
	}

	/// <summary>
	/// Works on a copy of inputContext, so the StartPage write does not reach the caller. Checks
	/// run in this order: leading space, non-content extent, whole-block fit, keep-together,
	/// property 142 and 143 counts, available room, then children. Example: PageCount 100000,
	/// StartPage 6000 and spaceAfter 4000 give an available room of 90000.
	/// </summary>
	public bool canBeSplit(PageLayoutState inputContext)
	{
		PageLayoutState context;
		context = new PageLayoutState(inputContext);
		if(spaceDoesNotFit(context))
		{
			return false;
		}
		context.StartPage = getNonContentExtent();
		if(extentDoesNotFit(context))
		{
			return false;
		}
		// A block smaller than the page room needs no split and is reported as splittable at once.
		if(blockSize < context.PageCount)
		{
			return true;
		}
		int orphans;
		PageLayoutState remaining;
		// remaining is copied after StartPage is set, so it carries the non-content extent.
		remaining = new PageLayoutState(context);
		remaining.PageCount = context.PageCount - spaceAfter - context.StartPage;
		remaining.PageCount -= sizeOfHeader();
		remaining.PageCount -= sizeOfTrailer();
		if(keepTogetherPreventsSplit(context, remaining))
		{
			return false;
		}
		orphans = getProperty(142).getInteger();
		int widows;
		widows = getProperty(143).getInteger();
		if(widowsAndOrphansPreventSplit(widows, orphans))
		{
			return false;
		}
		int available;
		available = context.PageCount - context.StartPage  - spaceAfter;
		// Zero or negative room leaves nothing to place before a break.
		if(available <= 0)
		{
			return false;
		}
		// Horizontal containers need every side-by-side child to split. Other blocks only need
		// their leading children to fit.
		if(this is IHorizontalContainer)
		{
			return canSplitHorizontalChildren(context, remaining, available);
		}
		return canSplitChildren(context, remaining, available);
	}
	/// <summary>
	/// Adds the first child's size, then each following child's size while that child reports
	/// keepWithNextWithinPage, and stops at the first child that does not. If this kept run is
	/// smaller than available, the break can fall between children. Otherwise every entry of the
	/// must-split list has to be ISplittable and accept remaining: a null list gives false and an
	/// empty list gives true. Example: children of 30000, 20000 (keep) and 50000 with available
	/// 40000 give keptExtent 50000, so the must-split list decides.
	/// </summary>
	public bool canSplitChildren(PageLayoutState context, PageLayoutState remaining, int available)
	{
		System.Collections.IList children;
		int keptExtent;
		FormattingObject first;
		children = getChildrenForSplitting();
		if(children == null || children.Count == 0)
		{
			return false;
		}
		keptExtent = 0;
		first =  (FormattingObject)children[0];
		foreach(FormattingObject child in children)
		{
			if(System.Object.ReferenceEquals(first, child))
			{
				keptExtent += child.blockSize;
			}
			else
			{
				if(!child.keepWithNextWithinPage())
				{
					break;
				}
				keptExtent += child.blockSize;
			}
		}
		if(keptExtent < available)
		{
			return true;
		}
		VisitableList mustSplit;
		mustSplit = getChildrenWhichWouldNeedToSplitForThisToSplit();
		if(mustSplit == null)
		{
			return false;
		}
		foreach(FormattingObject item in mustSplit)
		{
			if(item is ISplittable)
			{
				ISplittable splittable;
				splittable = item as ISplittable;
				if(splittable.canBeSplit(remaining))
				{
					continue;
				}
				return false;
			}
			return false;
		}
		return true;
	}
	/// <summary>
	/// Unlike canSplitChildren, a null or empty child list gives true. Any child that is not
	/// ISplittable, or that refuses remaining, gives false. context and available are not read.
	/// </summary>
	public bool canSplitHorizontalChildren(PageLayoutState context, PageLayoutState remaining, int available)
	{
		IHorizontalContainer container;
		VisitableList children;
		container = (IHorizontalContainer)this;
		children = container.getHorizontalChildren();
		if(children == null || children.Count == 0)
		{
			return true;
		}
		foreach(FormattingObject child in children)
		{
			if(child is ISplittable)
			{
				ISplittable splittable;
				splittable = child as ISplittable;
				if(splittable.canBeSplit(remaining))
				{
					continue;
				}
				return false;
			}
			return false;
		}
		return true;
	}
	/// <summary>
	/// A hook that getArea calls on each new area before the size recalculation.
	/// </summary>
	protected virtual void performPostSplitPatching(PdfWriter rc)
	{
	}

	/// <summary>
	/// Unlike canBeSplit, this writes StartPage into the caller's context. The keep-together test
	/// is skipped when context.IsSuppressed is set.
	/// </summary>
	public BlockBox getArea(PageLayoutState context)
	{
		int overflow;
		if(spaceDoesNotFit(context))
		{
			return null;
		}
		context.StartPage = getNonContentExtent();
		if(extentDoesNotFit(context))
		{
			return null;
		}
		PageLayoutState remaining;
		remaining = new PageLayoutState(context);
		remaining.PageCount = context.PageCount - spaceAfter - context.StartPage;
		if(!context.IsSuppressed
		   && keepTogetherPreventsSplit(context, remaining))
		{
			return null;
		}
		bool startFlag;
		BlockBox area;
		// The split state is read before getAreaImpl runs and copied onto the new area below.
		startFlag = hasBeenSplit();
		area = getAreaImpl(remaining);
		// If nothing fits even though the context is complete, spaceAfter on this block is set to
		// zero for good, remaining is recomputed and getAreaImpl runs again. The warning shows
		// spaceAfter divided by 1000 with a pts label.
		if(area == null
		   && context.IsComplete
		   && spaceAfter > 0)
		{
			torbera.logging.Logger.getLogger().warning("object at "
			                                          + getSourceLocation()
			                                          + " with space before = "
			                                          + (spaceAfter / 1000)
			                                          + "pts is too big to fit on page, reducing space before to 0");
			remaining.IsComplete = true;
			spaceAfter = 0;
			remaining.PageCount = context.PageCount - spaceAfter - context.StartPage;
			area = getAreaImpl(remaining);
		}
		if(area != null)
		{
			// The result of the call is discarded. Its argument is 1 when this block was split
			// before getAreaImpl ran, otherwise 0.
			if(startFlag)
			{
				((FormattingObject)area).shouldKeepTogether(1);
			}
			else
			{
				((FormattingObject)area).shouldKeepTogether(0);
			}
			// Once an area exists, this block's split state becomes 2. The area is then patched,
			// and both the area and this block re-apply their minimum sizes before the instance id
			// is copied.
			base.setSplitState(2);
			area.performPostSplitPatching(context.RenderContext);
			((FormattingObject)area).recalcBpdIfUnlocked(context.RenderContext);
			base.recalcBpdIfUnlocked(context.RenderContext);
			area.copyInstanceId(this);
			// The overflow check runs only when property 97 is not specified. Only a TableRow
			// logs, and only when it overruns the page by more than GetBorderEndWidth. Example:
			// blockSize 110000, PageCount 100000 and border end width 2000 give an overflow of
			// 10000, which is logged.
			if(area.blockSize + area.spaceAfter > context.PageCount
			   && !base.isPropertySpecified(97))
			{
				overflow = 0;
                bool wasLargeBlock = false;
				if(this is TableRow)
				{
					overflow = area.blockSize - context.PageCount;
                    AreaUtil.IsSeparateBorder(this);
                    int maxBlockDepth = AreaUtil.GetBorderEndWidth(this);
                    if (overflow > maxBlockDepth)
                    {
                        wasLargeBlock = true;
                    }

				}
                if (wasLargeBlock)
                {
                     torbera.logging.Logger.getLogger().severe("formatting error, failed to split a " + this.getBlockDescriptionForErrorMessages() + " loaded from " + getSourceLocation());
                }
			}
			// Undefined borders on the two facing edges are set to width 0 before the traits are
			// recalculated.
			area.clearAfterBorderIfUndefined();
			clearBeforeBorderIfUndefined();
		}
		return area;
	}
	/// <summary>
	/// Sets the after border width to 0 and recomputes the traits only when no after border is
	/// defined.
	/// </summary>
	public void clearAfterBorderIfUndefined()
	{
		if(!isBorderAfterDefined())
		{
			layoutTraits.AfterEdge.SetBorderWidth(0);
			base.calculateTraits(absoluteOrientation);
		}
	}
	public void clearBeforeBorderIfUndefined()
	{
		if(!isBorderBeforeDefined())
		{
			layoutTraits.BeforeEdge.SetBorderWidth(0);
			base.calculateTraits(absoluteOrientation);
		}
	}
	/// <summary>
	/// A plain stored value. Nothing in this class reads it apart from its getter.
	/// </summary>
	int pageSequenceValue = 0;
	public int getPageSequenceValue()
	{
		return pageSequenceValue;
	}
	public void setPageSequenceValue(int value)
	{
		pageSequenceValue = value;
	}

	public virtual bool containsChildrenWithPageBreaks(bool currentAtTopOfPage)
	{
		return false;
	}

	public virtual bool isTextDestination()
	{
		return false;
	}

	/// <summary>
	/// Property 140 must be a KeepTogetherGroupProperty or the cast throws. IsPrimary follows an
	/// explicit within-column value, IsSecondary an explicit within-page value, and IsTertiary is
	/// always false.
	/// </summary>
	public virtual FlagSet getKeepWithNext()
	{
		FlagSet result;
		KeepTogetherGroupProperty keep;
		result = new FlagSet();
		keep = (KeepTogetherGroupProperty)this.getProperty(140);
		result.IsPrimary = keep.GetWithinColumn().HasExplicitValue();
		result.IsSecondary = keep.GetWithinPage().HasExplicitValue();
		result.IsTertiary = false;
		return result;
	}
	public virtual bool isEmpty()
	{
		return false;
	}

	/// <summary>
	/// source is used on the first line, so it must not be null. The head gets split state 1 if
	/// source was split and 0 if not. It takes its parent, cloned layoutTraits, orientation and
	/// direction from source, then resets spaceBefore to 0 and the cached flags.
	/// </summary>
	protected virtual void initialiseHead(FormattingObject source)
	{
		if(source.hasBeenSplit())
		{
			base.setSplitState(1);
		}
		else
		{
			base.setSplitState(0);
		}
		if(source != null)
		{
			setParent(source.getParent());
		}
		layoutTraits = (CellBorders)source.layoutTraits.Clone();
		absoluteOrientation = source.absoluteOrientation;
		isRightToLeft = source.isRightToLeft;
		copyLayoutFrom(source);
		inheritFromSource(source);
		spaceBefore = 0;
		base.resetCachedFlags();
	}

	/// <summary>
	/// Sets this block's split state to 2. It also changes source: a source never split gets 0, and
	/// a split source that is a continuation with no further continuation gets 1.
	/// </summary>
	protected void inheritPropertiesFrom(FormattingObject source)
	{
		base.setSplitState(2);
		if(source != null)
		{
			setParent(source.getParent());
		}
		if(source != null)
		{
			if (!source.hasBeenSplit())
			{
				source.setSplitState(0);
			}
			else if (!source.hasContinuation()
			         && source.isContinuation())
			{
				source.setSplitState(1);
			}
		}
		layoutTraits = source.layoutTraits;
		copyLayoutFrom(source);
		inheritFromSource(source);
	}

	private bool relativePositionApplied = false;
	/// <summary>
	/// Runs at most once, and only when property 90 is not auto and reads "relative". X comes from
	/// property 7, or else from property 5 negated. Y comes from property 4 negated, or else from
	/// property 6. Example: with property 7 auto and property 5 at 3000, offsetX is -3000. The
	/// guard is set after shiftPosition and before the children are offset.
	/// </summary>
	protected void applyRelativePosition()
	{
		if(relativePositionApplied)
		{
			return;
		}
		xslfo.properties.Property position = getProperty(90);
		if (position.isAuto())
		{
			return;
		}
		System.String positionValue = position.getString(this);
		if(!"relative".Equals(positionValue))
		{
			return;
		}
		xslfo.properties.Property first = getProperty(7);
		xslfo.properties.Property second = getProperty(4);
		int offsetX = 0;
		int offsetY = 0;
		if(!first.isAuto())
		{
			offsetX = first.getMps(this);
		}
		else
		{
			xslfo.properties.Property opposite = getProperty(5);
			if(!opposite.isAuto())
			{
				offsetX = -opposite.getMps(this);
			}
		}
		if(!second.isAuto())
		{
			offsetY = -second.getMps(this);
		}
		else
		{
			xslfo.properties.Property opposite = getProperty(6);
			if(!opposite.isAuto())
			{
				offsetY = opposite.getMps(this);
			}
		}
		shiftPosition(offsetX, offsetY);
		relativePositionApplied = true;
		offsetChildren(offsetX, offsetY);
	}
    /// <summary>
    /// Uses Int32.MaxValue as the limit and never discards overflow.
    /// </summary>
    public void positionChildBlocksUnbounded(LayoutState pc, FormattingObject controllingReferenceArea, SpaceResolver spacing)
	{
		positionChildBlocks(pc, controllingReferenceArea, System.Int32.MaxValue, false, spacing);
	}
	/// <summary>
	/// The base positions nothing. Subclasses with children do the work here.
	/// </summary>
	public virtual void positionChildBlocks(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
	{
	}

	/// <summary>
	/// Sideways blocks grow along blockSize through PrepareRows. All other blocks grow along
	/// startOffset through applyMinimumInlineSize.
	/// </summary>
	protected void recalcBpdIfUnlocked(PdfWriter writer)
	{
		if(ReferenceOrientationHelper.IsSideways(this))
		{
			PrepareRows(writer);
			return;
		}
		applyMinimumInlineSize(writer);
	}

	/// <summary>
	/// Sideways path. Returns early when hasBeenSplit is set and hasContinuation is not. Grows the block to the minimum
	/// size from property 97 or 100 plus ErrorReporter(). A minimum larger than the region's
	/// blockEndPosition is logged and ignored.
	/// </summary>
	protected void PrepareRows(PdfWriter writer)
	{
		if(hasBeenSplit()
		   && !hasContinuation())
		{
			return;
		}
        // The minimum is looked up only for a quarter-turn orientation, and property 97 wins over
        // 100. A compound value supplies its component 281.
        xslfo.properties.Property minimum = null;
		if(ReferenceOrientationHelper.IsQuarterTurn(absoluteOrientation))
		{
			if(base.isPropertySpecified(97))
			{
                minimum = getProperty(97);
			}
			else if (base.isPropertySpecified(100))
			{
                minimum = getProperty(100);
			}
		}
        if (minimum != null)
		{
            if (minimum is CompoundProperty)
			{
                minimum = minimum.get(281);
			}
            if (!minimum.isAuto())
			{
                int minimumSize = minimum.getMps(this);
				minimumSize += ErrorReporter();
				if(blockSize < minimumSize)
				{
                    RegionArea region = getNonSpecialRegion();
					bool ignore = false;
					if(region != null
					   && minimumSize > region.blockEndPosition)
					{
						torbera.logging.Logger.getLogger().warning("minimum height specified on block at "
						                               + getSourceLocation()
						                               + " is greater than region size, will be ignored");
						ignore = true;
					}
					if(!ignore)
					{
						// Example: minimum 20000 and ErrorReporter 1000 against blockSize 15000
						// give blockSize 21000, blockEndPosition 20000 and an increase of 6000
						// passed on to table expansion.
						int increase;
						increase = minimumSize - blockSize;
						blockSize = minimumSize;
						blockEndPosition = blockSize - ErrorReporter();
						if(xslfo.RenderingDefaults.ExpandLastCellOfFixedHeightTable
						   && increase > 0
						   && this is TableBlock)
						{
							expandLastRowToMeetTableHeight(writer, increase);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Follows the PrepareRows pattern on the inline axis, using property 101 and
	/// region.inlineEndPosition. It has no split-state early return and no table expansion.
	/// </summary>
	protected void applyMinimumInlineSize(PdfWriter writer)
	{
        xslfo.properties.Property minimum = null;
		if(base.isPropertySpecified(101))
		{
			minimum = getProperty(101);
		}
        if (minimum != null)
		{
            if (minimum is CompoundProperty)
			{
                minimum = minimum.get(281);
			}
            if (!minimum.isAuto())
			{
                int minimumSize = minimum.getMps(this);
				minimumSize += ErrorReporter();
				if(startOffset < minimumSize)
				{
                    RegionArea region = getNonSpecialRegion();
					bool ignore = false;
					if(region != null
					   && minimumSize > region.inlineEndPosition)
					{
						torbera.logging.Logger.getLogger().warning("minimum height specified on block at "
						                               + getSourceLocation()
						                               + " is greater than region size, will be ignored");
						ignore = true;
					}
					if(!ignore)
					{
						startOffset = minimumSize;
						inlineEndPosition = startOffset - getTotalInlineExtent();
					}
				}
			}
		}
	}

	/// <summary>
	/// A hook that PrepareRows calls for a TableBlock when the expansion setting is on and the size
	/// grew. The base does nothing.
	/// </summary>
	public virtual void expandLastRowToMeetTableHeight(PdfWriter rc, int expansion)
	{
	}
	public virtual int getEstimatedDepth()
	{
		return 0;
	}

	/// <summary>
	/// Sets or clears bit 4 in the same way as setBorderSuppressed.
	/// </summary>
	public void SetAtPageTop(bool value)
	{
		if(value)
		{
			flags |= 4;
			return;
		}
		if((flags & 4) != 0)
		{
			flags ^= 4;
		}
	}

	public bool isAtPageTop()
	{
		return (flags & 4) != 0;
	}

	/// <summary>
	/// Sets or clears bit 8 in the same way.
	/// </summary>
	public void SetFlagOne(bool value)
	{
		if(value)
		{
			flags |= 8;
			return;
		}
		if((flags & 8) != 0)
		{
			flags ^= 8;
		}
	}

	public bool isFlagOne()
	{
		return (flags & 8) != 0;
	}
	public virtual void moveContentWhichNeedsMovingAfterSplit(LayoutState pc, FormattingObject controllingReferenceArea)
	{
	}

	/// <summary>
	/// Property 100 wins over 97, and from 97 only a component 282 that is not auto counts.
	/// Int32.MaxValue means no limit. Example: only property 97 given, with component 282 auto,
	/// gives Int32.MaxValue.
	/// </summary>
	public int getBpdLimit()
	{
		if(cachedBpdLimit != 0)
		{
			return cachedBpdLimit;
		}
		cachedBpdLimit = System.Int32.MaxValue;
		if(base.isPropertySpecified(100))
		{
			cachedBpdLimit = getProperty(100).getMps(this, 0);
		}
		else if(base.isPropertySpecified(97))
		{
			xslfo.properties.Property maximum = getProperty(97).get(282);
			if(!maximum.isAuto())
			{
				cachedBpdLimit = maximum.getMps(this, 0);
			}
		}
		return cachedBpdLimit;
	}

	/// <summary>
	/// True only for a negative yPosition combined with the exact Int32.MaxValue that getBpdLimit
	/// returns when there is no limit.
	/// </summary>
	protected bool isAboveTopWithoutLimit(int limit)
	{
		return yPosition < 0
		       && limit == System.Int32.MaxValue;
	}

	/// <summary>
	/// Starts from the negation of the user agent's OverflowIsVisible. Property 145 set to "hidden"
	/// forces clipping, but no value turns clipping off.
	/// </summary>
	public bool clipsOverflow(PdfWriter writer)
	{
		bool clip = !writer.GetUserAgent().OverflowIsVisible;
		if(base.isPropertySpecified(145))
		{
			System.String overflow = getProperty(145).getString(this);
			if("hidden".Equals(overflow))
			{
				clip = true;
			}
		}
		return clip;
	}

	/// <summary>
	/// False only for an IPositioned block in an upright orientation.
	/// </summary>
	public bool isNotUprightPositioned() {
        if (this is IPositioned && ReferenceOrientationHelper.IsUpright(absoluteOrientation))
            return false;
        return true;
	}

	/// <summary>
	/// When hasBeenSplit and isContinuation are both set, the block is never first. Otherwise a block is first if its
	/// space-resolvable parent says so, or if its parent is a flow or static content.
	/// </summary>
	public bool isFirstInParent()
	{
		if(hasBeenSplit()
		   && isContinuation())
		{
			return false;
		}
		FormattingObject parent;
		parent = getParent();
		// A null parent gives false. An ISpaceResolvable parent that answers no also gives false,
		// without reaching the flow check.
		if(parent != null)
		{
			if(parent is ISpaceResolvable)
			{
				ISpaceResolvable resolvable;
				resolvable = (ISpaceResolvable)parent;
				if(resolvable.isYourFirstChild(this))
				{
					return true;
				}
			}
			else if(parent is FlowNode
			        || parent is StaticContentNode)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void setSpaceAfterOnLastChild(PdfWriter rc, int requestedSpaceAfter)
	{
	}
	public virtual void getLengthOfLongestLineForTableAutoFormat(TextLengthInfo mc)
	{
	}

	public virtual void getNestedFootnotes(VisitableList here)
	{
	}

    public virtual void getNestedFootnoteAnchorIds(VisitableList here)
    {
    }

	public virtual void updateAfterAttributesSet()
	{
	}
	public virtual int getImpliedIPDOfChildren()
	{
		return 0;
	}
	/// <summary>
	/// h starts from property 108, or else from component 283 of property 101. For an IPositioned
	/// block with either property, that value is returned as it is. Otherwise h is raised to at
	/// least the extent plus the children's width. Example: property 108 at 50000, extent 8000 and
	/// children 60000 give 68000.
	/// </summary>
	public int getImpliedIPD()
	{
		int h;
		int extent;
		bool j;
		h = 0;
		extent = getExtentThroughMarginAfter() + getCombinedMps();
		j = true;
		if(base.isPropertySpecified(108))
		{
			h = getProperty(108).getMps(this);
			if(this is IPositioned)
			{
				j = false;
			}
		}
		else if(base.isPropertySpecified(101))
		{
			h = getProperty(101).get(283).getMps(this);
			if(this is IPositioned)
			{
				j = false;
			}
		}
		if(j)
		{
			h = System.Math.Max(h, extent + getImpliedIPDOfChildren());
		}
		return h;
	}

	/// <summary>
	/// The order matters. Space is resolved before AreaPositionCalculator.positionChild uses spaceAfter. The
	/// children are positioned within the cached limit. Space after is applied last, from the
	/// nested resolver.
	/// </summary>
	public void positionFragment(LayoutState pc, FormattingObject parentBlock, BlockBox headForFragment, int delvoNexAddToAreasBeingPositioned, SpaceResolver space, int pageSequenceAxisDirection, BlockBox areaBeingDealtWith)
	{
		// spaceBefore is set before the cached flags are reset, so the reset sees the new value.
		spaceBefore = delvoNexAddToAreasBeingPositioned;
		base.resetCachedFlags();
		space.Resolve(areaBeingDealtWith, this);
		spaceAfter = space.resolvedSpace;
		FormattingObject controller;
		controller = parentBlock;
		// An IPositioned block acts as its own controlling reference area for itself and its
		// children.
		if(this is IPositioned)
		{
			controller = this;
		}
		AreaPositionCalculator.positionChild(pc, headForFragment.absoluteOrientation, controller, headForFragment, this, pageSequenceAxisDirection, 1);
		SpaceResolver nested;
		nested = space.CreateNested(this);
		positionChildBlocks(pc, controller, getBpdLimit(), clipsOverflow(pc.Context), nested);
		space.ApplySpaceAfter(pc.Context, nested, this);
	}

	public virtual void accept(IVisitor visitor)
	{
	}

	/// <summary>
	/// Stores a plain boolean, unaffected by the flags byte.
	/// </summary>
	public void SetFlagEight(bool value)
	{
		flagEight = value;
	}
	public bool GetFlagEight()
	{
		return flagEight;
	}
}
