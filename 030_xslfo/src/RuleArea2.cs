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

/// <summary>
/// A rule drawn either at fixed coordinates (the start and end inline and block fields) or at
/// offsets (origin and end fields) added to the area's position during placement.
/// </summary>
internal class RuleArea2 : PositionedArea, IWriterProvider {
	public int originX;
	public int originY;
	public int endX;
	public int endY;
	public int startInline;
	public int startBlock;
	public int endInline;
	public int endBlock;
	public bool usesOffsets;
	public int extraDimension;
	public RuleArea2(PdfWriter rc) : base(rc) {
	}

	/// <summary>
	/// Argument order: b start inline, c start block, d end inline, e end block, f extra dimension,
	/// h page base.
	/// </summary>
	public static RuleArea2 Create(PdfWriter a, int b, int c, int d, int e, int f, int h) {
		RuleArea2 n = new RuleArea2(a);
		n.usesOffsets = false;
		n.startInline = b;
		n.endInline = d;
		n.startBlock = c;
		n.endBlock = e;
		n.extraDimension = f;
		n.pageBase = h;
		return n;
	}

	public static RuleArea2 Create(PdfWriter a, int b, int c, int d, int e, int f, int h, ColorValue n) {
		RuleArea2 o = new RuleArea2(a);
		o.layoutTraits.Color = n;
		o.usesOffsets = false;
		o.startInline = b;
		o.endInline = d;
		o.startBlock = c;
		o.endBlock = e;
		o.extraDimension = f;
		o.pageBase = h;
		return o;
	}

	public static RuleArea2 CreateAbsolute(PdfWriter a, int b, int c, int d, int e, int f, int h) {
		RuleArea2 n = new RuleArea2(a);
		n.usesOffsets = true;
		n.originX = b;
		n.endX = d;
		n.originY = c;
		n.endY = e;
		n.extraDimension = f;
		n.pageBase = h;
		return n;
	}

	public static RuleArea2 CreateAbsolute(PdfWriter a, int b, int c, int d, int e, int f, int h, ColorValue n) {
		RuleArea2 o = new RuleArea2(a);
		o.layoutTraits.Color = n;
		o.usesOffsets = true;
		o.originX = b;
		o.endX = d;
		o.originY = c;
		o.endY = e;
		o.extraDimension = f;
		o.pageBase = h;
		return o;
	}

	public static RuleArea2 Create(PdfWriter a, IntPoint b, IntPoint c, int d, int e) {
		RuleArea2 f = Create(a, b.X, b.Y, c.X, c.Y, d, e);

		return f;
	}

	public static RuleArea2 Create(PdfWriter a, IntPoint b, IntPoint c, int d, int e, ColorValue f) {
		RuleArea2 h = Create(a, b.X, b.Y, c.X, c.Y, d, e, f);

		return h;
	}

	public static RuleArea2 CreateAbsolute(PdfWriter a, IntPoint b, IntPoint c, int d, int e) {
		RuleArea2 f = CreateAbsolute(a, b.X, b.Y, c.X, c.Y, d, e);

		return f;
	}

	/// <summary>
	/// The block size is the distance between the two block ends plus extraDimension, in either
	/// order. Start 1000, end 400 and extra 500 give 1100.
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

	/// <summary>
	/// Only offset rules are recomputed. originX 200 with xPosition 5000 gives startInline 5200.
	/// Fixed rules keep their coordinates.
	/// </summary>
	public override void positionObjectsOnPage(Page page) {
   		if (usesOffsets) {
   			startInline = originX + xPosition;
   			endInline = endX + xPosition;
   			startBlock = originY + yPosition;
   			endBlock = endY + yPosition;
   		}
	}

	/// <summary>
	/// Moves only the inline coordinates. For offset rules the shift shows at the next positioning.
	/// </summary>
	public void Shift(int a) {
		if (usesOffsets) {
			originX += a;
			endX += a;
		} else {
			startInline += a;
			endInline += a;
		}
	}

	public IObjectWriter getWriter() {
		return new AnnotationWriter2();
	}
}
