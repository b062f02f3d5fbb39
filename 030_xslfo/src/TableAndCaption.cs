/*
 * Groups an optional caption and a table into one block box, and holds the parse-time handlers
 * that build table cells and table columns. For TableAndCaption, the caption-side property decides
 * two things: the stacking order in positionChildBlocks, and which page piece gets the caption
 * when getAreaImpl or tearOffLastChildren splits the pair. Either split path may clear this
 * object's caption field, so the caption is handed on only once. Each handler finds its enclosing
 * section or table through context.SaxImpl and attaches the new object to it. It then makes that
 * object the context's flow area, so nested content is added beneath it.
 */
using torbera.exceptions;
using TORBERAException = torbera.exceptions.TORBERAException;
using Logger = torbera.logging.Logger;

class TableAndCaption : BlockBox, IChildContainer, System.ICloneable, IWriterProvider
{
	private const short CaptionSideProperty = 201;

	/// <summary>
	/// Either child may be null. A null table makes the whole box empty (see isEmpty), and
	/// getAreaImpl refuses to produce an area for it.
	/// </summary>
	private TableCaptionBlock caption;
	private TableBlock table;

	public TableAndCaption(PdfWriter rc):base(rc)
	{
	}

	/// <summary>
	/// The caption and table are cloned separately, rather than being left to base.Clone, so the
	/// copy gets its own child objects.
	/// </summary>
	public override System.Object Clone()
	{
		TableAndCaption clone = (TableAndCaption) base.Clone();

		if (caption != null)
		{
			clone.caption = (TableCaptionBlock) caption.Clone();
		}
		if (table != null)
		{
			clone.table = (TableBlock) table.Clone();
		}
		return clone;
	}

	public TableCaptionBlock getCaption()
	{
		return caption;
	}
	public TableBlock GetTable()
	{
		return table;
	}
	public override void performPostLayoutExpansionAndAlignment(PdfWriter rc)
	{
		// This box's own relative offset is applied before either child is expanded and aligned.
		applyRelativePosition();
		if (caption != null)
			caption.performPostLayoutExpansionAndAlignment(rc);
		if (table != null)
			table.performPostLayoutExpansionAndAlignment(rc);
	}
	/// <summary>
	/// Besides storing the caption, this makes this box the caption's parent. Passing null clears
	/// the field and leaves the old caption's parent as it was.
	/// </summary>
	public void SetCaption(TableCaptionBlock value)
	{
		caption = value;
		if (caption != null)
			caption.setParent(this);
	}
	public void SetTable(TableBlock value)
	{
		table = value;
		if (table != null)
			table.setParent(this);
	}

	/// <summary>
	/// Only "after" or "bottom" puts the caption below the table. Any other value, including an
	/// unset or null string, keeps it on top.
	/// </summary>
	private bool isCaptionBefore()
	{
		bool captionOnTop = true;
		System.String captionSide = (System.String) getProperty(CaptionSideProperty).getString(this);
		if ("after".Equals(captionSide) || "bottom".Equals(captionSide))
		{
			captionOnTop = false;
		}
		return captionOnTop;
	}
	/// <summary>
	/// Returns null in four cases: there is no table, a bottom caption cannot fit after a table
	/// that fits, the space left after a top caption is negative, or the table produces no area.
	/// The new result holds only the table piece and, when it belongs here, the caption.
	/// </summary>
	public override BlockBox getAreaImpl(PageLayoutState context)
	{
		TableAndCaption result = new TableAndCaption(this.context);
		result.initialiseHead(this);

		if (table == null)
		{
			// Caption without content, we don't permit that concept.
			return null;
		}

		int curAreaBPD = context.PageCount - context.StartPage;

		// Decide whether the caption still fits after the table, does not apply if caption is on the top.
		bool captionOnTop = isCaptionBefore();
		int remainPPD;
		bool captionFitsAfter = false;
		// The check runs only when the whole table fits. For example, with 500 units available, a
		// 400-unit table leaves 100 units: an 80-unit caption fits, while a 120-unit caption makes
		// the method return null. A 600-unit table skips the check, and the caption is kept back.
		if (!captionOnTop && caption != null && table.blockSize <= curAreaBPD)
		{
			remainPPD = curAreaBPD - table.blockSize;
			if (remainPPD < caption.blockSize)
			{
				return null;
			}
			captionFitsAfter = true;
		}

		// A top caption takes its size out of the table's space first. For example, 500 units
		// minus an 80-unit caption leaves 420 units for the table.
		if (captionOnTop && caption != null)
			curAreaBPD -= caption.blockSize;

		if (curAreaBPD < 0)
		{
			return null;
		}
		// The table gets a copy of the context whose PageCount is the remaining space, so the
		// caller's context is left unchanged.
		PageLayoutState curContext = new PageLayoutState(context);
		curContext.IsComplete = false;
		curContext.PageCount = curAreaBPD;
		TableBlock areaInfoTable = (TableBlock) table.getArea(curContext);
		if (areaInfoTable == null)
		{
			return null;
		}

		// A top caption goes with this first area only, and clearing it stops it from appearing
		// again on later pieces. A bottom caption goes here when the whole table fits with it, and
		// is otherwise kept back for the last piece.
		if (captionOnTop || captionFitsAfter)
		{
			result.SetCaption(caption);
			caption = null;
		}
		else
		{
			result.SetCaption((TableCaptionBlock) null);
		}
		result.SetTable(areaInfoTable);

		return result;
	}
	/// <summary>
	/// The caption is asked with the caller's top-of-page flag. The table is always asked as if it
	/// were not at the top of the page.
	/// </summary>
	public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage)
	{
		if ((caption != null) && caption.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
		{
			return true;
		}

		if ((table != null) && table.containsChildrenWithPageBreaks(false))
		{
			return true;
		}

		return false;
	}
	public override void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent)
	{
		// The reference orientation is applied only when this box is IPositioned. Both children
		// then receive the resulting orientation.
		if (this is IPositioned)
		{
			orientationOfParent = applyReferenceOrientation(orientationOfParent);
		}
		calculateTraits(orientationOfParent);
		if (caption != null)
		{
			caption.calculateTraitsRecursively(rc, orientationOfParent);
		}

		if (table != null)
		{
			table.calculateTraitsRecursively(rc, orientationOfParent);
		}
	}
	/// <summary>
	/// A primary or secondary keep-with-next on this box takes precedence. Otherwise the table's
	/// own setting is used and marked tertiary. With no table, the base result is returned as it
	/// is.
	/// </summary>
	public override FlagSet getKeepWithNext()
	{
		FlagSet result = base.getKeepWithNext();

		if (result.IsPrimary || result.IsSecondary)
		{
			return result;
		}

		if (table != null)
		{
			result = table.getKeepWithNext();
			//safe: keepWithNext is propogated upwards
			result.IsTertiary = true;
		}

		return result;
	}
	public override bool isEmpty()
	{
		return (table == null);
	}
	/// <summary>
	/// Each child is moved by the same amount, and so are all of its descendants.
	/// </summary>
	public override void offsetChildren(int x, int y)
	{
		if (caption != null)
		{
			caption.shiftPosition(x, y);
			caption.offsetChildren(x, y);
		}
		if (table != null)
		{
			table.shiftPosition(x, y);
			table.offsetChildren(x, y);
		}
	}
	/// <summary>
	/// The estimate is the sum of the two children's estimates, and that sum is also left in
	/// inlineSize.
	/// </summary>
	public override int getEstimatedDepth()
	{
		inlineSize = 0;
		if (caption != null)
			inlineSize += caption.getEstimatedDepth();
		if (table != null)
			inlineSize += table.getEstimatedDepth();
		return inlineSize;
	}
	public override System.String getBlockDescriptionForErrorMessages()
	{
		return "table-and-caption";
	}
	public bool onlyOneChild()
	{
		return true;
	}
	protected override System.Collections.IList getChildrenForSplitting()
	{
		return null;
	}

	protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit()
	{
		return null;
	}
	/// <summary>
	/// With an automatic size, the block size is the border and padding plus, for each present
	/// child, its spaceAfter, innerStart and blockSize. These are the same three terms
	/// positionChildBlocks advances by. For example, 2000 + (12000 + 3000 + 0) + (50000 + 0 + 0) =
	/// 67000.
	/// </summary>
	public override void recalcOwnBPDAfterLockCheck(PdfWriter rc)
	{
		if (isAutoBpd())
		{
			blockSize = getBorderAndPaddingBpd();

			if (caption != null)
			{
				blockSize += caption.spaceAfter;
				blockSize += caption.innerStart;
				blockSize += caption.blockSize;
			}

			if (table != null)
			{
				blockSize += table.spaceAfter;
				blockSize += table.innerStart;
				blockSize += table.blockSize;
			}
			recalcBpdIfUnlocked(rc);
		}
		else
			recalcBpdFromParent(rc);
	}
	// The block-progression-dimension (or height) when it is set, else null.
	private xslfo.properties.Property getSpecifiedBpd()
	{
		// If both properties are specified, the one tested first is used. A compound value is
		// narrowed to a single component before it is returned.
		xslfo.properties.Property p = null;
		if (isPropertySpecified(97))
			p = getProperty(97);
		else if (isPropertySpecified(100))
			p = getProperty(100);
		if (p is CompoundProperty)
			p = p.get(281);
		return p;
	}
	/// <summary>
	/// True when nothing is specified or the specified value is auto.
	/// </summary>
	private bool isAutoBpd()
	{
		xslfo.properties.Property p = getSpecifiedBpd();
		return p == null || p.isAuto();
	}
	private int getBorderAndPaddingBpd()
	{
		return getNonContentExtent();
	}
	// A set height is resolved against the parent (percentages refer to its block size).
	private void recalcBpdFromParent(PdfWriter rc)
	{
		xslfo.properties.Property p = getSpecifiedBpd();
		if (p != null)
			blockSize = p.getMps(this);
	}
	/// <summary>
	/// Decided by the table alone, so a box without a table answers false.
	/// </summary>
	public bool allChildrenHaveKeepWithNext()
	{
		return (table != null) && table.allChildrenHaveKeepWithNext();
	}
	/// <summary>
	/// The caption comes first only when it sits above the table and exists. Otherwise the table is
	/// first, which is null when there is no table. getLastChild mirrors this for a bottom caption.
	/// </summary>
	public BlockBox getFirstChild()
	{
		if (isCaptionBefore())
		{
			if (caption != null)
			{
				return (BlockBox) caption;
			}
		}
		return (BlockBox) table;
	}
	public BlockBox getLastChild()
	{
		if (!isCaptionBefore())
		{
			if (caption != null)
			{
				return (BlockBox) caption;
			}
		}
		return (BlockBox) table;
	}

	/// <summary>
	/// Places one child at the given offset along the block direction, then lays out the child's
	/// own blocks. A null child is skipped.
	/// </summary>
	private void placeChild(LayoutState pc, BlockBox child, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing, int offset)
	{
		if (child == null)
			return;
		// The space before the child is resolved with no preceding block. The resolved value is
		// stored as the child's spaceAfter, which the offset sums in positionChildBlocks then
		// include.
		spacing.Resolve((BlockBox) null, child);

		int space = spacing.resolvedSpace;
		child.spaceAfter = space;
		AreaPositionCalculator.positionChild(pc, absoluteOrientation, controllingReferenceArea, this, child, offset, 1);

		// The child's own children are laid out with a nested resolver. Its spacing is applied
		// back to the outer resolver only after that layout finishes.
		SpaceResolver space_ = spacing.CreateNested(child);

		child.positionChildBlocks(pc, controllingReferenceArea, child.getBpdLimit(), child.clipsOverflow(pc.Context), space_);
		spacing.ApplySpaceAfter(pc.Context, space_, child);
	}
	/// <summary>
	/// The child placed second starts after the first child's blockSize, spaceAfter and innerStart.
	/// A top caption puts the caption first, and a bottom caption puts the table first.
	/// </summary>
	public override void positionChildBlocks(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
	{
		int offset = 0; // Keep track of the position
		if (isCaptionBefore())
		{
			if (caption != null)
			{
				placeChild(pc, (BlockBox) caption, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
				offset += caption.blockSize + caption.spaceAfter + caption.innerStart;
			}

			if (table != null)
			{
				placeChild(pc, (BlockBox) table, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
			}
		}
		else
		{
			if (table != null)
			{
				placeChild(pc, (BlockBox) table, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
				offset += table.blockSize + table.spaceAfter + table.innerStart;
			}
			if (caption != null)
			{
				placeChild(pc, (BlockBox) caption, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
			}
		}
		// The box's own size is recalculated once both children are in place.
		recalcBpdIfUnlocked(pc.Context);
	}

	public override void dumpPosition()
	{
		if (caption != null)
			caption.dumpPosition();
		if (table != null)
			table.dumpPosition();
	}

	/// <summary>
	/// Splits the table's trailing part into a new box that copies this box's properties, instance
	/// id and parent. Returns null when there is no table or the table yields nothing to tear off,
	/// and the new box is then discarded.
	/// </summary>
	public BlockBox tearOffLastChildren()
	{
		// For table and caption only the table can tear off
		// children, the caption must remain with its owner
		if (table != null)
		{
			TableAndCaption newTableAndCaptionArea = new TableAndCaption(context);
			newTableAndCaptionArea.inheritPropertiesFrom(this);
			newTableAndCaptionArea.copyInstanceId(this);
			newTableAndCaptionArea.setParent(getParent());

			TableBlock newTable = (TableBlock) table.tearOffLastChildren();
			if (newTable == null)
			{
				return null;
			}
			newTableAndCaptionArea.SetTable(newTable);
			// A top caption stays with the earlier piece. A bottom caption moves to the torn-off
			// piece and is cleared here, so only the later part shows it.
			if (isCaptionBefore())
			{
				newTableAndCaptionArea.SetCaption((TableCaptionBlock) null);
			}
			else
			{
				newTableAndCaptionArea.SetCaption(caption);
				caption = null;
			}

			return newTableAndCaptionArea;
		}
		return null;
	}

	public override void getNestedFootnotes(VisitableList here)
	{
		if (caption != null)
		{
			caption.getNestedFootnotes(here);
		}
		if (table != null)
		{
			table.getNestedFootnotes(here);
		}
	}

	public override void getNestedFootnoteAnchorIds(VisitableList here)
	{
		if (caption != null)
		{
			caption.getNestedFootnoteAnchorIds(here);
		}
		if (table != null)
		{
			table.getNestedFootnoteAnchorIds(here);
		}
	}

	/// <summary>
	/// Each call returns a new FootnoteWriter.
	/// </summary>
	public IObjectWriter getWriter()
	{
		return new FootnoteWriter();
	}
}

class TableCellHandler : FoElementHandler
{
	private const short EndsRowProperty = 205;
	private const short StartsRowProperty = 208;

	/// <summary>
	/// These are the section types a cell must sit inside, the row type to look for, and the types
	/// passed as exclusions in that row search.
	/// </summary>
	private static System.Type[] precedingFormattingObjects;
	private static System.Type[] argtypes;
	private static System.Type[] FOTypes;

	static TableCellHandler()
	{
		System.Type[] var_types = new System.Type[]
					       {
						       typeof(TableBody), typeof(TableHeader), typeof(TableFooter)
					       };
		precedingFormattingObjects = var_types;

		var_types = new System.Type[]
			    {
				    typeof(TableRow)
			    };
		argtypes = var_types;

		var_types = new System.Type[]
			    {
				    typeof(TableBlock), typeof(TableBody), typeof(TableHeader), typeof(TableFooter)
			    };

		FOTypes = var_types;
	}

	/// <summary>
	/// The new row is parented to the current flow area and appended to the section. The caller
	/// decides whether it becomes the flow area.
	/// </summary>
	private TableRow createTableRow(XmlContext context, TableBody tableSection)
	{
		TableRow child = new TableRow(context.Renderer);
		child.setParent(context.GetFlowArea());
		tableSection.add(child);
		return child;
	}
	/// <summary>
	/// Finds the enclosing section, throwing if there is none. It uses the enclosing row, or
	/// creates an implicit one when no row is found. The new cell is built from the attributes,
	/// placed in the row, and becomes the flow area for its content.
	/// </summary>
	public override void start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		bool needNewParent = false;

		TableBody tableSection = (TableBody) context.SaxImpl.FindObjectOfType(precedingFormattingObjects);
		if (tableSection == null)
		{
			throw new TORBERAException(context.GetLocationInfo() + " Found a fo:table-cell not contained in a fo:table-body or fo:table-header or fo:table-footer");
		}

		// A missing row means the cell appears directly in a section. A row is created for it and
		// becomes the flow area.
		TableRow parent = (TableRow) context.SaxImpl.FindObjectOfTypeExcluding(argtypes, FOTypes);
		if (parent == null)
		{
			needNewParent = true;
			parent = createTableRow(context, tableSection);
			context.SetFlowArea(parent);
		}

		TableCell child = new TableCell(context.Renderer);
		child.initialiseFromSource(attrs, context);

		// A throwaway formatting object is used only to read the starts-row and ends-row
		// attributes.
		FormattingObject pa = new FormattingObject(context.Renderer);
		pa.applyAttributes(context, attrs);
		// Starts-row opens another row only when one was not just created above, so a cell that
		// arrives with no row gets a single row.
		if (pa.getProperty(StartsRowProperty).getBool() && (needNewParent == false))
		{
			// starts a new table row
			parent = createTableRow(context, tableSection);
			context.GetPendingArea();
			context.SetFlowArea(parent);
		}
		if (pa.getProperty(EndsRowProperty).getBool())
		{
			// ends this table row (and the next cell to be processed starts a row)
			child.SetFlagOne(true);
		}

		// The cell's parent is whatever the flow area is now, which is either the found row or a
		// newly created one.
		child.setParent(context.GetFlowArea());
		parent.PlaceCell(child);
		context.SetFlowArea(child);
	}
	/// <summary>
	/// Reads the finished cell, then calls GetPendingArea. When the cell's getAncestorRegion is
	/// true, the flow area is read and GetPendingArea is called again. If that flow area is a row
	/// inside a TableBody, the section's row spans are updated.
	/// </summary>
	public override void end(XmlContext context)
	{
		TableCell tableCell = (TableCell) context.GetFlowArea();

		context.GetPendingArea();

		if (tableCell.getAncestorRegion())
		{
			object o = context.GetFlowArea();

			context.GetPendingArea();

			if (o is TableRow)
			{
				TableRow parent = (TableRow) o;

				System.Object tableElement = parent.getParent();
				if (tableElement is TableBody)
				{
					TableBody tablePart = (TableBody) tableElement;
					tablePart.UpdateRowSpans();
				}
			}
		}
	}
}

/// <summary>
/// Adds one TableColumnArea to the enclosing table for each repetition, and throws when no table
/// encloses the column.
/// </summary>
class TableColumnHandler : FoElementHandler
{
	private const short ColumnNumberProperty = 202;
	private const short ColumnsRepeatedProperty = 206;

	public override void start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		TableBlock tableObject = (TableBlock) context.SaxImpl.FindObjectOfType(typeof(TableBlock));
		if (tableObject == null)
		{
			throw new TORBERAException(context.GetLocationInfo() + " Found a fo:table-column not contained in a fo:table");
		}

		FormattingObject pa = context.GetFlowArea();
		if (pa != null && pa is TableBody)
		{
			torbera.logging.Logger.getLogger().warning(context.GetLocationInfo() + " fo:table-column elements should be under the fo:table not the fo:table-body");
		}

		FormattingObject attributeHolder = new FormattingObject(context.Renderer);
		attributeHolder.applyAttributes(context, attrs);

		int repetitions = attributeHolder.getProperty(ColumnsRepeatedProperty).getInteger();

		// A repeat count of zero or less is logged and treated as 1. This guarantees at least one
		// column, so lastColumn is never null at the end.
		if (repetitions < 1)
		{
			torbera.logging.Logger.getLogger().warning("The attribute " + ColumnsRepeatedProperty + " cannot be less than 1, using 1");
			repetitions = 1;
		}

		TableColumnArea lastColumn = null;
		bool passNumber = false;
		int passValue = 0;
		// An explicit column number is given to the first repetition, and each later one takes the
		// next number. For example, number 3 repeated twice yields columns 3 and 4.
		if (attributeHolder.isPropertySpecified(ColumnNumberProperty))
		{
			passNumber = true;
			passValue = attributeHolder.getProperty(ColumnNumberProperty).getInteger();
		}
		for (int i = 0; i < repetitions; i++)
		{
			// For columns, all of the child things are the same for repeated columns.
			// We can not keep the same object reference for every repeated instance
			// because the attributes form part of the structures and could change
			// as we go along.
			lastColumn = new TableColumnArea(context.Renderer);
			lastColumn.initialiseFromSource(attrs, context);

			if (passNumber)
			{
				ColumnNumberProperty columnNumber = (ColumnNumberProperty) lastColumn.getProperty(ColumnNumberProperty);
				columnNumber.setSpecified(context.Renderer, System.Convert.ToString(passValue++));
			}

			tableObject.AddColumn(lastColumn);
		}

		// The last column created becomes the flow area.
		context.SetFlowArea(lastColumn);
	}
}
