/*
 * Suggests standard names for a fixed set of alternative attribute names. The static constructor
 * fills a shared alias map once, and logUnrecognisedAttribute logs an info hint when the
 * lowercased name has an entry.
 */
using System;
using torbera.logging;
using xslfo.collections;

internal class AttributeAliasChecker {
	private static GenericMap aliases = null;
	private AttributeAliasChecker() {}
	static AttributeAliasChecker() {
		aliases = new GenericMap();
		aliases [ "indent-left" ] = "start-indent";
		aliases [ "indent-right" ] = "end-indent";
		aliases [ "left-indent" ] = "start-indent";
		aliases [ "right-indent" ] = "end-indent";
		aliases [ "align" ] = "text-align";
		aliases [ "refid" ] = "ref-id";
	}
	public static void logUnrecognisedAttribute( String name ) {
		if (name == null) return;
		String newn = (String) aliases[ name.ToLower() ];
		Logger logger = Logger.getLogger();
		if (newn != null) logger.info( "The attribute '" + name + "' is not recognised, try '" + newn + "'" );
	}
}
