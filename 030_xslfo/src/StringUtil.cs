/*
 * Static string tests. IsBlank treats null, the empty string and strings made only of ordinary
 * spaces as blank; a tab or a newline makes a string non-blank.
 */
using System;

using xslfo.collections;

using torbera;
using torbera.images;
using xslfo;
using xslfo.collections;
using xslfo.layout.area.inline;
using xslfo.layout.area.writer;
using xslfo.properties.inheritance;

internal class StringUtil {
	private StringUtil() {
	}

	public static bool IsNullOrEmpty(String a) {
		return a == null || a.Length == 0;
	}

	public static bool IsBlank(String a) {
		if (a == null || a.Length == 0) {
			return true;
		}
		for (int i = 0; i < a.Length; i++) {
			if (' ' != a[i]) {
				return false;
			}
		}
		return true;
	}
}
