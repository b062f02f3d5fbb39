/*
 * Static helpers that read table border settings from a formatting object. A border counts as
 * separate only when property 197 reads "separate"; any other value, null included, counts as
 * collapsing. Both width helpers cast property 199 to BorderSeparationProperty, take component 259
 * (start) or 260 (end) and convert it with getMps.
 */
using System;

using torbera;
using torbera.exceptions;
using torbera.fonts;
using torbera.images;
using xslfo;
using xslfo.collections;
using xslfo.datatypes;
using xslfo.flow.table;
using xslfo.layout;
using xslfo.layout.area;
using xslfo.layout.area.inline;
using xslfo.layout.area.writer;
using xslfo.properties;
using xslfo.properties.inheritance;

internal class AreaUtil {
	private AreaUtil() {
	}

	public static bool IsSeparateBorder(FormattingObject a) {
		String sep = a.getProperty(197).@getString(a);
		if ("separate".Equals(sep)) {
			return true;
		}
		return false;
	}

	public static bool IsCollapsingBorder(FormattingObject a) {
		return !IsSeparateBorder(a);
	}

	public static int GetBorderEndWidth(FormattingObject a) {
		BorderSeparationProperty separation = (BorderSeparationProperty) a.getProperty(199);
	
		return separation.@get(260).@getMps(a);
	}

	public static int GetBorderStartWidth(FormattingObject a) {
		BorderSeparationProperty separation = (BorderSeparationProperty) a.getProperty(199);
	
		Property component = separation.@get(259);
	
		return component.@getMps(a);
	}
}
