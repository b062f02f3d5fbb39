/*
 * Holds the two endpoints of a positioned area in one of two modes, chosen by the factory method
 * used. Create stores inline and block coordinates that are used as given. CreateAbsolute sets
 * usesOffsets and stores points that positionObjectsOnPage later adds to xPosition and yPosition
 * to fill the same inline and block fields. recalculateBlockProgressionDimension measures the
 * block distance between the endpoints plus extraDimension. Shift moves both endpoints along the
 * inline axis.
 */
using System;

using torbera.logging;
using xslfo;
using xslfo.allocators;
using xslfo.collections;
using xslfo.context;
using xslfo.datatypes;
using xslfo.flow.table;
using xslfo.layout.area.writer;
using xslfo.properties.inheritance;

internal class RuleArea2 : PositionedArea, IWriterProvider {
	public int originX;
	public int originY;
	public int endX;
	public int endY;
	public int startInline;
	public int startBlock;
	public int endInline;
	public int endBlock;
	/// <summary>
	/// Set by CreateAbsolute. It selects the origin and end fields in place of the inline and block
	/// fields wherever the two modes differ.
	/// </summary>
	public bool usesOffsets;
	public int extraDimension;
	public RuleArea2(PdfWriter rc) : base(rc) {
	}

	/// <summary>
	/// Argument order: inlineStart, blockStart, inlineEnd, blockEnd, extra (the extra dimension),
	/// pageBaseValue (the page base).
	/// </summary>
	public static RuleArea2 Create(PdfWriter rc, int inlineStart, int blockStart, int inlineEnd, int blockEnd, int extra, int pageBaseValue) {
		RuleArea2 rule = new RuleArea2(rc);
		rule.usesOffsets = false;
		rule.startInline = inlineStart;
		rule.endInline = inlineEnd;
		rule.startBlock = blockStart;
		rule.endBlock = blockEnd;
		rule.extraDimension = extra;
		rule.pageBase = pageBaseValue;
		return rule;
	}

	public static RuleArea2 Create(PdfWriter rc, int inlineStart, int blockStart, int inlineEnd, int blockEnd, int extra, int pageBaseValue, ColorValue color) {
		RuleArea2 rule = new RuleArea2(rc);
		rule.layoutTraits.Color = color;
		rule.usesOffsets = false;
		rule.startInline = inlineStart;
		rule.endInline = inlineEnd;
		rule.startBlock = blockStart;
		rule.endBlock = blockEnd;
		rule.extraDimension = extra;
		rule.pageBase = pageBaseValue;
		return rule;
	}

	public static RuleArea2 CreateAbsolute(PdfWriter rc, int fromX, int fromY, int toX, int toY, int extra, int pageBaseValue) {
		RuleArea2 rule = new RuleArea2(rc);
		rule.usesOffsets = true;
		rule.originX = fromX;
		rule.endX = toX;
		rule.originY = fromY;
		rule.endY = toY;
		rule.extraDimension = extra;
		rule.pageBase = pageBaseValue;
		return rule;
	}

	public static RuleArea2 CreateAbsolute(PdfWriter rc, int fromX, int fromY, int toX, int toY, int extra, int pageBaseValue, ColorValue color) {
		RuleArea2 rule = new RuleArea2(rc);
		rule.layoutTraits.Color = color;
		rule.usesOffsets = true;
		rule.originX = fromX;
		rule.endX = toX;
		rule.originY = fromY;
		rule.endY = toY;
		rule.extraDimension = extra;
		rule.pageBase = pageBaseValue;
		return rule;
	}

	/// <summary>
	/// The X of each point becomes the inline coordinate and the Y becomes the block coordinate.
	/// </summary>
	public static RuleArea2 Create(PdfWriter rc, IntPoint start, IntPoint end, int extra, int pageBaseValue) {
		return Create(rc, start.X, start.Y, end.X, end.Y, extra, pageBaseValue);
	}

	public static RuleArea2 Create(PdfWriter rc, IntPoint start, IntPoint end, int extra, int pageBaseValue, ColorValue color) {
		return Create(rc, start.X, start.Y, end.X, end.Y, extra, pageBaseValue, color);
	}

	public static RuleArea2 CreateAbsolute(PdfWriter rc, IntPoint start, IntPoint end, int extra, int pageBaseValue) {
		return CreateAbsolute(rc, start.X, start.Y, end.X, end.Y, extra, pageBaseValue);
	}

	/// <summary>
	/// The order of the endpoints does not matter. For example, block coordinates 100 and 40 with
	/// an extra of 5 give 65.
	/// </summary>
	public override int recalculateBlockProgressionDimension() {
		if (usesOffsets) {
			blockSize = System.Math.Abs(originY - endY);
			blockSize += extraDimension;
		} else {
			blockSize = System.Math.Abs(startBlock - endBlock);
			blockSize += extraDimension;
		}
		return blockSize;
	}

	public override void positionObjectsOnPage(Page page) {
   		if (usesOffsets) {
   			// Example: originX 10 with xPosition 200 gives startInline 210. In the other mode the
   			// stored coordinates are left as they are.
   			startInline = originX + xPosition;
   			endInline = endX + xPosition;
   			startBlock = originY + yPosition;
   			endBlock = endY + yPosition;
   		}
	}

	/// <summary>
	/// In offset mode only the origin and end X values move, and the change shows in the inline
	/// fields at the next positionObjectsOnPage. In the other mode the inline fields move at once.
	/// </summary>
	public void Shift(int distance) {
		if (usesOffsets) {
			originX += distance;
			endX += distance;
		} else {
			startInline += distance;
			endInline += distance;
		}
	}

	public IObjectWriter getWriter() {
		return new AnnotationWriter2();
	}
}
