/*
 * Declares a private static map shared across all instances of the class.
 */
namespace xslfo {
class FontResourceHolder
{
	static private xslfo.collections.GenericMap resources;
}
}
