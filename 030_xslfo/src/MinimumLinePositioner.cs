/*
 * Gives each line at least a full font size of room plus twice the half-leading, then places lines
 * and words per orientation like the other positioner families. Example: a 12 pt font gives 12000
 * millipoints; a glyph height of 9000 is raised to 12000, and halfLeading 1200 gives blockSize
 * 14400. The four subclasses differ only in which placeAt and placeWord helpers they call.
 */
using System;

  internal abstract class MinimumLinePositioner : LinePositioner {
    public MinimumLinePositioner(PdfWriter rc, Orientation orientation) : base(rc, orientation) {
    }

    public override void stackImpl(BlockBox block, VisitableList lines) {
		  int glyphMax;
      foreach(BlockArea2 line in lines) {
			  glyphMax = this.getMaxGlyphHeight( line );
			  glyphMax = Math.Max( this.fontSizeMillipoints, glyphMax );  //as much space as a full line
				line.blockSize = (this.halfLeading * 2) + glyphMax;
		  }
		}
	}

  internal class MinimumLineLeftToRight : MinimumLinePositioner {
    public MinimumLineLeftToRight(PdfWriter rc) : base(rc, Orientation.LeftToRight)  {
    }

    /// <summary>
    /// Lines go downward from startY, each starting at the block's xEnd.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
            this.placeAtStart( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
            return this.placeWordStart( lineArea, word, cumulativeInlineDimension );
    }
	}

  internal class MinimumLineTopToBottom : MinimumLinePositioner {
    public MinimumLineTopToBottom(PdfWriter rc) : base(rc, Orientation.TopToBottom)  {
    }

    /// <summary>
    /// Lines move along x by the running depth at startY.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
            this.placeAtTop( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
            return this.placeWordTop( lineArea, word, cumulativeInlineDimension );
    }
	}

  internal class MinimumLineRightToLeft : MinimumLinePositioner {
    public MinimumLineRightToLeft(PdfWriter rc) : base(rc, Orientation.RightToLeft) {
    }

    /// <summary>
    /// The last line is placed to end at startY.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
            this.placeAtEnd( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
            return this.placeWordEnd( lineArea, word, cumulativeInlineDimension );
    }
	}

  internal class MinimumLineBottomToTop : MinimumLinePositioner {
    public MinimumLineBottomToTop(PdfWriter rc) : base(rc, Orientation.BottomToTop)  {
    }

    /// <summary>
    /// The first line is placed farthest from startX.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      this.placeAtBottom( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      return this.placeWordBottom( lineArea, word, cumulativeInlineDimension );
    }
  }
