  /// <summary>
  /// Operations for stacking and positioning lines of a BlockBox2.
  /// </summary>
  internal abstract partial class LinePositioner {
    /// <summary>
    /// Block size given to a line by stackImpl when the glyph-based size is not used; read from the
    /// block's line-height property in initializeAndStack.
    /// </summary>
    protected int lineHeight;
    /// <summary>
    /// Half of lineHeight minus the glyph height, truncated toward zero by integer division.
    /// </summary>
    protected int halfLeading; //space 'attributed' to each line as a half-leading
    protected int fontSizeMillipoints;    
    protected IFont font;
    protected int ascender;
    protected int descender;
    protected PdfWriter renderContext;

    /// <summary>
    /// Sets blockSize on every line; called from initializeAndStack after the font metrics and
    /// leading are known.
    /// </summary>
    public abstract void stackImpl(BlockBox block, VisitableList lines);

    public abstract void positionLine(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth);

    protected abstract int positionWord(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension);

    protected LinePositioner(PdfWriter rc, Orientation orientation) {
      this.renderContext = rc;
      this.orientation = orientation;
    }

    /// <summary>
    /// Reads the font and size of the block, then computes leading as lineHeight minus (ascender +
    /// descender), clamped to zero unless the user agent allows it to be negative. Example:
    /// lineHeight 14400 and glyph height 12000 give leading 2400 and halfLeading 1200. The font
    /// comes from the stored writer, but the leading rule is read from rc.
    /// </summary>
    public void initializeAndStack(PdfWriter rc, BlockBox block, VisitableList lines) {
      this.font = this.renderContext.GetFontFactory().getFont(block);
      float fontSize = block.getProperty(66).getPts(block);
      this.fontSizeMillipoints = (int)(fontSize * 1000f);
      this.ascender = (int)(this.font.getAscender() * fontSize);
      this.descender = (int)(-(this.font.getDescender() * fontSize));
      int glyphHeight = this.ascender + this.descender;
      LineHeightProperty lineHeightProperty = (LineHeightProperty) block.getProperty(111);
      SpaceOptimumProperty optimum = (SpaceOptimumProperty) lineHeightProperty.@get(283);
      this.lineHeight = optimum.getMps((FormattingObject) block);
      int leading = this.lineHeight - glyphHeight;
      if(leading < 0 && !rc.GetUserAgent().AllowNegativeLeading) {
        leading = 0;
      }
      this.halfLeading = leading / 2;
      // Inside a region, a line is never taller than the region's blockEndPosition.
      this.stackImpl(block, lines);
      FormattingObject region = block.findAncestorOfType(typeof(RegionArea));
      if(region != null) {
        foreach(BlockArea2 line in lines) {
          if(line.blockSize > region.blockEndPosition) {
            line.blockSize = region.blockEndPosition;
          }
        }
      }
    }

    /// <summary>
    /// startX is not read; each line starts at the block's xEnd.
    /// </summary>
    protected void placeAtStart(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      line.yEnd = line.yPosition = startY - cummulativeBlockProgressionDirectionDepth;
      line.xEnd = line.xPosition = lineSet.xEnd;
    }

    protected void placeAtTop(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      line.xEnd = line.xPosition = startX + cummulativeBlockProgressionDirectionDepth;
      line.yEnd = line.yPosition = startY;
    }

    /// <summary>
    /// Example: block size 30000 with three lines of 10000 puts them at startY - 20000, startY -
    /// 10000 and startY.
    /// </summary>
    protected void placeAtEnd(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      line.yEnd = line.yPosition = startY - lineSet.blockSize + cummulativeBlockProgressionDirectionDepth + line.blockSize;
      line.xEnd = line.xPosition = lineSet.xEnd;
    }

    /// <summary>
    /// Example: block size 30000 with three lines of 10000 puts them at startX + 20000, + 10000 and
    /// + 0.
    /// </summary>
    protected void placeAtBottom(BlockBox2 lineSet, BlockArea2 line, int startX, int startY, int cummulativeBlockProgressionDirectionDepth) {
      line.xPosition = line.xEnd = startX + lineSet.blockSize - line.blockSize - cummulativeBlockProgressionDirectionDepth;
      line.yEnd = line.yPosition = startY;
    }

    /// <summary>
    /// Horizontal writing: x grows with the running offset from the line's xEnd, and y comes from
    /// the line's y less left padding plus start indent.
    /// </summary>
    protected int placeWordStart(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      word.innerOffset = lineArea.yPosition - word.LeftPadding;
      word.isVerticalWriting = false;
      word.yPosition = word.innerOffset + word.StartIndent;
      word.yEnd = word.yPosition;
      word.xEnd = lineArea.xEnd + cumulativeInlineDimension + word.Baseline;
      word.xPosition = word.xEnd;
      cumulativeInlineDimension += word.GetOuterSize();
      return cumulativeInlineDimension;
    }

    protected int placeWordTop(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      word.xPosition = lineArea.xPosition;
      word.innerOffset = word.xPosition + word.LeftPadding;
      word.isVerticalWriting = true;
      word.xEnd = word.xPosition;
      word.yPosition = word.yEnd = lineArea.yPosition - lineArea.startOffset + cumulativeInlineDimension;
      cumulativeInlineDimension += word.GetOuterSize();
      return cumulativeInlineDimension;
    }

    /// <summary>
    /// Mirrors placeWordStart: x counts back from the line's inline end by the running offset, so
    /// later words lie further toward the start.
    /// </summary>
    protected int placeWordEnd(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      word.innerOffset = lineArea.yPosition - lineArea.blockSize + word.LeftPadding;
      word.yPosition = word.innerOffset - word.StartIndent;
      word.isVerticalWriting = false;
      word.yEnd = word.yPosition;
      word.xEnd = lineArea.xEnd + lineArea.inlineEndPosition + word.Baseline - cumulativeInlineDimension;
      word.xPosition = word.xEnd;
      cumulativeInlineDimension += word.GetOuterSize();
      return cumulativeInlineDimension;
    }

    protected int placeWordBottom(FormattingObject lineArea, TextRun word, int cumulativeInlineDimension) {
      word.xPosition = lineArea.xPosition;
      word.isVerticalWriting = true;
      word.innerOffset = word.xPosition + lineArea.blockSize - word.LeftPadding;
      word.xEnd = word.xPosition;
      word.yPosition = word.yEnd = lineArea.yPosition - cumulativeInlineDimension;
      cumulativeInlineDimension += word.GetOuterSize();
      return cumulativeInlineDimension;
    }

    /// <summary>
    /// The running offset starts at the line's order index rather than zero.
    /// </summary>
    public void positionWords(BlockArea2 line) {
      int cumulativeInlineDimension = line.GetOrderIndex();
      foreach(TextRun word in line.GetInlineAreas()) {
        ((FormattingObject) word).setContainer(this.orientation);
        cumulativeInlineDimension = positionWord(line, word, cumulativeInlineDimension);
      }
    }

    /// <summary>
    /// Each line is placed at the depth of the lines before it, then receives the block's
    /// startOffset as both offsets before its words are placed, because placeWordTop and
    /// placeWordEnd read those values.
    /// </summary>
    public void positionLines(BlockBox2 lineSet, int startX, int startY) {
      VisitableList lines = lineSet.getLines();
      if(lines == null || lines.Count == 0) {
        return;
      }
      int depth = 0;
      foreach(BlockArea2 line in lines) {
        positionLine(lineSet, line, startX, startY, depth);
        line.startOffset = line.inlineEndPosition = lineSet.startOffset;
        positionWords(line);
        depth += line.blockSize;
      }
    }
  }
