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

/// <summary>
/// Resolves row borders for header, then footer, then each body in order. Only bodies also get
/// their traits calculated.
/// </summary>
internal class TableBorderResolver2 : TableElementBase {
	private bool borderState;

	/// <summary>
	/// init must run before resolve; with a null table, resolve does nothing.
	/// </summary>
	public override void init(PdfWriter rc, TableBlock table) {
		renderContext = rc;
		this.table = table;
	}

	public override void resolve() {
		if (table == null) {
			return;
		}
	
		TableHeader tablehfg = table.GetHeader();
		if (tablehfg != null) {
			ResolveRowBorders(tablehfg);
			tablehfg.copyPageSequenceProperty();
		}
		TableFooter tablett = table.GetFooter();
		if (tablett != null) {
			ResolveRowBorders(tablett);
			tablett.copyPageSequenceProperty();
		}
	
		IEnumerator e = table.GetRows().GetEnumerator();

		while (e.MoveNext()) {
			TableBody tablebg = (TableBody) e.Current;
			ResolveRowBorders(tablebg);
			tablebg.calculateTraitsRecursively(renderContext, table.dl);
			tablebg.copyPageSequenceProperty();
		}
	}

	/// <summary>
	/// borderState is a field that is never reset. It carries across rows, sections and calls to
	/// resolve. Each of the four resolvers gets the previous one's result, so their order matters.
	/// </summary>
	private void ResolveRowBorders(TableBody a) {
		for (ListNode r = a.GetRowList().GetHeadNode(); r != null; r = r.Next) {
			TableRow cella = r.Value;
	
			borderState = cella.layoutTraits.BeforeEdge.ValidateRowBorders(cella, borderState);
			borderState = cella.layoutTraits.AfterEdge.ValidateRowBorders(cella, borderState);
			borderState = cella.layoutTraits.StartEdge.ValidateRowBorders(cella, borderState);
			borderState = cella.layoutTraits.EndEdge.ValidateRowBorders(cella, borderState);
		}
	}
}
