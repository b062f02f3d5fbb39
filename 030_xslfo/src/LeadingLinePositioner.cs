  internal abstract class LeadingLinePositioner : LinePositioner {
    public LeadingLinePositioner(PdfWriter rc, Orientation orientation) : base(rc, orientation)  {
    }

		/// <summary>
		/// Sets blockSize for each line from its tallest glyph plus twice the half-leading. A line
		/// with no glyph height, or a result below zero, gets the full lineHeight instead. Example:
		/// halfLeading -3000 with glyphMax 5000 gives -1000, so lineHeight is used.
		/// </summary>
		public override void stackImpl(BlockBox block, VisitableList lines) {
		  int glyphMax;
      foreach(BlockArea2 line in lines) {
        glyphMax = this.getMaxGlyphHeight( line );
        if ( glyphMax == 0 ) {
				  line.blockSize = this.lineHeight;
        } else {
          line.blockSize = (this.halfLeading * 2) + glyphMax;
          if(line.blockSize < 0) {
            line.blockSize = this.lineHeight;
          }
        }
		  }
		}
	}

  /// <summary>
  /// Each of the four subclasses below fixes one Orientation and maps positionLine and positionWord
  /// to the matching placeAt and placeWord helpers.
  /// </summary>
  internal class LeadingLineLeftToRight : LeadingLinePositioner {
    public LeadingLineLeftToRight(PdfWriter rc) : base(rc, Orientation.LeftToRight) {
    }

    /// <summary>
    /// Lines go downward from startY by the running depth, each starting at the block's xEnd.
    /// </summary>
    public override void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      this.placeAtStart( lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth );
    }

    /// <summary>
    /// Returns the inline offset advanced by the word's outer size, for the next word.
    /// </summary>
    protected override int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      return this.placeWordStart( lineArea, word, cumulativeInlineDimension );
    }
  }

	internal class LeadingLineTopToBottom : LeadingLinePositioner {
    public LeadingLineTopToBottom(PdfWriter rc) : base(rc, Orientation.TopToBottom) {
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

  internal class LeadingLineRightToLeft : LeadingLinePositioner {
    public LeadingLineRightToLeft(PdfWriter rc) : base(rc, Orientation.RightToLeft) {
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

  internal class LeadingLineBottomToTop : LeadingLinePositioner {
    public LeadingLineBottomToTop(PdfWriter rc) : base(rc, Orientation.BottomToTop) {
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
