/*
 * An inline run whose width comes from a length property rather than from text. calculateWidth
 * sets startOffset from that property, reduceWidthTo caps the width and records the cap in
 * fixedWidth, and expandFirstCharBy adds to it. Its block size is read from another property, and
 * it never counts as white space.
 */
using System;

internal class AlignmentAdjustable : TextRun, IWidthReducible, IWriterProvider {
  public AlignmentAdjustable(PdfWriter rc, float fontSize, Page page) :
      base(rc, fontSize, page) {
    this.fixedWidth = 0;
  }

  public int Offset;
  public int SpecifiedLength;
  public bool HasSpecifiedLength;
  /// <summary>
  /// Zero means no cap. reduceWidthTo or SetFixedWidth sets it.
  /// </summary>
  private int fixedWidth;

  public void SetSpecifiedLength(int a) {
    this.SpecifiedLength = a;
    this.HasSpecifiedLength = true;
  }

  public void ExpandAll(int a) {
    this.Offset = a;
  }


  public override HeightSource getHeightSource() {
    string attr = getProperty(149).getString(this);
    if ("use-content".Equals(attr)) {
      return default(HeightSource);
    }
    return default(HeightSource);
  }

  public override bool isWhiteSpace() {
    return false;
  }

  public override void calculateWidth(PdfWriter rc, TextRun previousOnLine) {
    LeaderLengthProperty bp = (LeaderLengthProperty)getProperty(151);
    int mpsWidth = bp.get(283).getMps(this);
    // The width is set only when there is no cap or the property is below the cap. With fixedWidth
    // 15000, a property width of 20000 leaves startOffset alone, while 10000 sets it to 10000.
    if (fixedWidth == 0 || fixedWidth > mpsWidth) {
      this.startOffset = mpsWidth;
    }
  }

  public override int recalculateWidth() {
    return this.startOffset;
  }

  private int firstCharExpansion;

  public override int expandFirstCharBy(int increase) {
    this.firstCharExpansion = increase;
    // The whole increase is absorbed and returned, so the caller has none left over.
    this.startOffset += increase;
    return increase;
  }

  public IntPoint CreateBoundsPair() {
    IntPoint ret = new IntPoint();
    if (isVerticalWriting) {
      ret.X = innerOffset;
      ret.Y = yPosition;
    } else {
      ret.X = xPosition;
      ret.Y = innerOffset;
    }
    return ret;
  }

  public override int recalculateBlockProgressionDimension() {
    this.blockSize = this.getProperty(111).get(283).getMps(this);
    return this.blockSize;
  }

  public void reduceWidthTo(int mps, bool force) {
    this.inlineEndPosition = this.startOffset = mps;
    this.fixedWidth = mps;
  }

  public void SetFixedWidth(int a) {
    this.fixedWidth = a;
  }


  public int GetFixedWidth() {
    return this.fixedWidth;
  }

  public override IObjectWriter getWriter() {
    return new EmptyBlockWriter();
  }
}
