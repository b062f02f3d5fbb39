/*
 * Resolves the borders of table rows once init has stored the writer and the table. resolve
 * handles the header first, then the footer, then every body returned by GetRows. For every row it
 * validates the before, after, start and end edges in that order, and then it clears the section's
 * cell border states. Only the bodies also compute their traits recursively. The borderState flag
 * is passed through every call and is never reset, so its value carries across edges, rows,
 * sections and later resolve calls.
 */
using System.Collections;
using System.Collections.Generic;

using torbera;
using xslfo;
using xslfo.allocators;
using xslfo.collections;
using xslfo.context;
using xslfo.flow;
using xslfo.flow.table;
using xslfo.layout.area.inline;
using xslfo.layout.area.writer;
using xslfo.properties.inheritance;
using xslfo.properties.table;

internal class TableBorderResolver2 : TableElementBase {
	private bool borderState;

	public override void init(PdfWriter rc, TableBlock table) {
		renderContext = rc;
		this.table = table;
	}

	public override void resolve() {
		if (table == null) {
			return;
		}
	
		TableHeader header = table.GetHeader();
		if (header != null) {
			ResolveRowBorders(header);
			header.ClearCellBorderStates();
		}
		TableFooter footer = table.GetFooter();
		if (footer != null) {
			ResolveRowBorders(footer);
			footer.ClearCellBorderStates();
		}
	
		IEnumerator e = table.GetRows().GetEnumerator();

		while (e.MoveNext()) {
			TableBody body = (TableBody) e.Current;
			ResolveRowBorders(body);
			body.calculateTraitsRecursively(renderContext, table.absoluteOrientation);
			body.ClearCellBorderStates();
		}
	}

	private void ResolveRowBorders(TableBody section) {
		for (ListNode node = section.GetRowList().GetHeadNode(); node != null; node = node.Next) {
			TableRow row = node.Value;
	
			borderState = row.layoutTraits.BeforeEdge.ValidateRowBorders(row, borderState);
			borderState = row.layoutTraits.AfterEdge.ValidateRowBorders(row, borderState);
			borderState = row.layoutTraits.StartEdge.ValidateRowBorders(row, borderState);
			borderState = row.layoutTraits.EndEdge.ValidateRowBorders(row, borderState);
		}
	}
}
