/*
 * A plain record of a glyph's left and right bearings and its advance width.
 */
namespace xslfo {
class GlyphTableEntry
{
	public short leftBearing;
	public short rightBearing;
	public int advanceWidth;
}
}
