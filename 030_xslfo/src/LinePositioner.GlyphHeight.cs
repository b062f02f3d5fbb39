  /// <summary>
  /// The progression direction of the lines this positioner places, and the tallest glyph run of
  /// a line.
  /// </summary>
  internal abstract partial class LinePositioner {
    protected Orientation orientation;

    /// <summary>
    /// The largest block-progression size of the line's inline areas; 0 for an empty line.
    /// </summary>
    protected int getMaxGlyphHeight(BlockArea2 line) {
      int max = 0;
      foreach(FormattingObject word in line.GetInlineAreas()) {
        if(word.blockSize > max) {
          max = word.blockSize;
        }
      }
      return max;
    }
  }
