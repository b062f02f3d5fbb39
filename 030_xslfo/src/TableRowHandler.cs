using Logger = torbera.logging.Logger;
using TORBERAException = torbera.exceptions.TORBERAException;

/// <summary>
/// Handles fo:table-row. It removes padding attributes and, when a row closes, may lay out the part
/// of the table finished so far.
/// </summary>
class TableRowHandler : FoElementHandler
{
	private static System.Type[] sectionTypes;
	private static System.Type[] tableTypes;
	private static System.String[] paddingAttributes = new System.String[]{"padding", "padding-after", "padding-before", "padding-bottom", "padding-end", "padding-left", "padding-right", "padding-start", "padding-top"};

	static TableRowHandler()
	{
		System.Type[] var_types = new System.Type[]{typeof(TableBody), typeof(TableHeader), typeof(TableFooter)};
		sectionTypes = var_types;

		var_types = new System.Type[]{typeof(TableBlock)};
		tableTypes = var_types;
	}

	public override void start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		TableBody tableSection = (TableBody) context.SaxImpl.FindObjectOfType(sectionTypes);
		if (tableSection == null)
		{
			throw new TORBERAException(context.GetLocationInfo() + " Found a fo:table-row not contained in an fo:table");
		}

		// Padding is removed from the attributes with a warning, so it never reaches the row.
		for (int i = 0; i < paddingAttributes.Length; i++)
		{
			if (attrs.ContainsKey(paddingAttributes[i]))
			{
				attrs.Remove(paddingAttributes[i]);
				Logger.getLogger().warning(context.GetLocationInfo() + " fo:row should not have attribute '" + paddingAttributes[i] + "', see spec page 134");
			}
		}

		TableRow child = new TableRow(context.Renderer);
		child.initialiseFromSource(attrs, context);

		tableSection.add(child);

		context.SetFlowArea(child);
	}
	public override void end(XmlContext context)
	{
		object o = context.GetFlowArea();
		if (o is TableRow)
		{
			TableRow child = (TableRow) o;
			child.isMarked = true;
			child.clearLayoutPending();

			// Wrapping the close of the rows is safe, as rows don't nest.

			System.Object tableElement = child.getParent();
			if (tableElement is TableBody)
			{
				TableBody tablePart = (TableBody) tableElement;
				tablePart.UpdateRowSpans();
			}
			context.GetPendingArea();

			// If this is the final row of a table then do recalculations.
			// Search to the top of the tree for a TableBlock and see if that's
			// the parent of this table row.  We have to walk up all the nodes
			// as we have no idea how far up the table is.
			bool comingFromDown = true;
			FormattingObject ancestor = child.getParent();
			TableBlock parentTable = null;
			TableBody parentSection = null;
			int parentSectionCurrentRow = 0;
			// Walks up from the row. Any section that does not allow partial rendering, or has
			// fewer rows than its render threshold, stops the early render; so does a table whose
			// children are not all complete.
			for (; ancestor != null && comingFromDown != false; ancestor = ancestor.getParent())
			{
				if (ancestor is TableBody)
				{
					parentSection = (TableBody) ancestor;

					if (parentSection.permitRenderOfPartialTable() == false)
					{
						comingFromDown = false;
						break;
					}

					parentSectionCurrentRow = parentSection.GetRowCount();
					int parentSectionTotalRows = parentSection.GetMaxRowsBeforeRendering();
					if (parentSectionCurrentRow < parentSectionTotalRows)
					{
						comingFromDown = false;
						break;
					}
				}
				else if (ancestor is TableBlock)
				{
					parentTable = (TableBlock) ancestor;

					// Found the table.  If all of its children so far
					// are complete, then we can go ahead and perform
					// closure operations.
					if (parentTable.areChildrenComplete() == false)
					{
						comingFromDown = false;
						break;
					}
					else
					{
						comingFromDown = true;
						break;
					}
				}
			}
			// A table with a float is never rendered early. parentSection is not null here,
			// because an enclosing section was required when the row started.
			if (comingFromDown && (parentTable != null) && parentTable.HasFloat(context) == false)
			{
				parentTable.SetFlagOne(true);

				int sectionBeforeLaidOutRow = parentSection.GetRowCount();
				context.Ancestors.SetStaticPageLayout(context, parentTable);
				int sectionAfterLaidOutRow = parentSection.GetRowCount();
				// If rendering used no rows, the section's cached flags are reset so it is checked
				// again.
				if (sectionBeforeLaidOutRow == sectionAfterLaidOutRow)
				{
					parentSection.RaiseRowLimit();
				}
			}
		}
	}
}

class EmptyMarker
{
}
