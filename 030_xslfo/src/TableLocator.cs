/*
 * Finds the table that owns a formatting object through getSelfOrTable. When there is none it logs
 * a severe message naming the object's type and still returns null, so callers must check for
 * null.
 */
using System;

using torbera;
using torbera.layout;
using torbera.logging;

using xslfo;
using xslfo.allocators;
using xslfo.collections;
using xslfo.context;
using xslfo.datatypes;
using xslfo.flow;
using xslfo.flow.table;
using xslfo.layout;
using xslfo.layout.area.inline;
using xslfo.layout.area.writer;
using xslfo.properties;
using xslfo.properties.inheritance;
using xslfo.properties.table;

internal class TableLocator {
	private TableLocator() {
		//prevent instantiation
	}

	public static TableBlock FindContainingTable(FormattingObject a) {
		TableBlock table = a.getSelfOrTable();
	
		if (table == null) {
			Logger.getLogger().severe("Cannot find containing table for an Object of type " + a.GetType().Name);
		}
		return table;
	}
}
