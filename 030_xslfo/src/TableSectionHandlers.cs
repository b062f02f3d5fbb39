/*
 * Handlers for the body, header and footer of a table each create their section block and attach
 * it to the nearest table ancestor, found through the SAX implementation. A body is added with
 * AddRow, a header is set with SetHeader, and a footer with SetFooter. A section outside any table
 * throws a TORBERAException that names its source location. The shared preEnd calls GetPendingArea
 * when the current flow area is a table row.
 */
using torbera.exceptions;

/// <summary>
/// Base handler for the sections of a table.
/// </summary>
internal abstract class TableSectionHandler : BlockElementHandler
{
	protected override void preEnd(XmlContext context, BlockBox block)
	{
		FormattingObject area = context.GetFlowArea();
		if (area is TableRow)
		{
			// The return value is ignored; the call is made only for its effect on the context.
			context.GetPendingArea();
		}
	}

	protected TableSectionHandler()
	{
	}
}	// class //

/// <summary>
/// Handles fo:table-body elements.
/// </summary>
internal class TableBodyHandler : TableSectionHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		return new TableBody(context.Renderer);
	}

	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		// The result is cast, so a null result reaches the check below, and any non-null result
		// must be a TableBlock or the cast throws.
		TableBlock table = (TableBlock)context.SaxImpl.FindAncestorOfType(typeof(TableBlock));
		if (table == null)
		{
			throw new TORBERAException(block.getSourceLocation() + " Found a fo:table-body not contained in a fo:table");
		}
		table.AddRow((TableBody)block);
		return true;
	}

	public TableBodyHandler()
	{
	}
}	// class //

/// <summary>
/// Handles fo:table-header elements.
/// </summary>
internal class TableHeaderHandler : TableSectionHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		return new TableHeader(context.Renderer);
	}

	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		// Same lookup and null check as for the body, but a header replaces the table's header
		// through SetHeader rather than being added as a row.
		TableBlock table = (TableBlock)context.SaxImpl.FindAncestorOfType(typeof(TableBlock));
		if (table == null)
		{
			throw new TORBERAException(block.getSourceLocation() + " Found a fo:table-header not contained in a fo:table");
		}
		table.SetHeader((TableHeader)block);
		return true;
	}

	public TableHeaderHandler()
	{
	}
}	// class //

/// <summary>
/// Handles fo:table-footer elements.
/// </summary>
internal class TableFooterHandler : TableSectionHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		return new TableFooter(context.Renderer);
	}

	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		// Same lookup and null check again; the footer is stored with SetFooter, and true reports
		// that the block is already attached.
		TableBlock table = (TableBlock)context.SaxImpl.FindAncestorOfType(typeof(TableBlock));
		if (table == null)
		{
			throw new TORBERAException(block.getSourceLocation() + " Found a fo:table-footer not contained in a fo:table");
		}
		table.SetFooter((TableFooter)block);
		return true;
	}

	public TableFooterHandler()
	{
	}
}	// class //
