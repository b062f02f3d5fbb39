  internal abstract partial class AbstractLinePositioner : LinePositioner {
    /// <summary>
    /// Only forwards the writer and orientation to LinePositioner; the subclasses below supply the
    /// orientation-specific placement.
    /// </summary>
    public AbstractLinePositioner(PdfWriter rc, Orientation orientation) : base(rc, orientation) {
    }
  }

  /// <summary>
  /// Each of the four subclasses fixes one Orientation and routes positionLine and positionWord to
  /// the matching placeAt and placeWord helpers of LinePositioner, so the only difference between
  /// them is which helper pair they call.
  /// </summary>
  internal class LineLeftToRight : AbstractLinePositioner {
    public LineLeftToRight(PdfWriter rc) : base(rc, Orientation.LeftToRight)  {
    }

    /// <summary>
    /// Lines are stacked downward from startY by the running depth, and each one starts at the
    /// block's xEnd; startX is not read.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      this.placeAtStart( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    /// <summary>
    /// Returns the running inline offset advanced by this word's outer size, which positionWords
    /// hands to the next word.
    /// </summary>
    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      return this.placeWordStart( lineArea, word, cumulativeInlineDimension );
    }
  }

  internal class LineTopToBottom : AbstractLinePositioner {
    public LineTopToBottom(PdfWriter rc) : base(rc, Orientation.TopToBottom)  {
    }

    /// <summary>
    /// Each line moves along x by the running depth while keeping startY.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      this.placeAtTop( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      return this.placeWordTop( lineArea, word, cumulativeInlineDimension );
    }
  }

  internal class LineRightToLeft : AbstractLinePositioner {
    public LineRightToLeft(PdfWriter rc) : base(rc, Orientation.RightToLeft)  {
    }

    /// <summary>
    /// placeAtEnd puts the last line so it ends at startY, which fills the block from its far end.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      this.placeAtEnd( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      return this.placeWordEnd( lineArea, word, cumulativeInlineDimension );
    }
  }

  internal class LineBottomToTop : AbstractLinePositioner {
    public LineBottomToTop(PdfWriter rc) : base(rc, Orientation.BottomToTop) {
    }

    /// <summary>
    /// placeAtBottom puts the first line farthest from startX, and later lines move back toward it.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      this.placeAtBottom( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      return this.placeWordBottom( lineArea, word, cumulativeInlineDimension );
    }
  }
