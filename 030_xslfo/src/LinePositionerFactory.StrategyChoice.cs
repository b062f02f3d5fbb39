  /// <summary>
  /// Picks the line positioner for a block's line-stacking-strategy and the direction its lines
  /// progress in.
  /// </summary>
  internal partial class LinePositionerFactory {
    /// <summary>
    /// line-height stacking adds the leading to each line's tallest glyphs, font-height gives
    /// every line the line height, and max-height (the default) takes at least the font size.
    /// </summary>
    public static LinePositioner create(PdfWriter rc, BlockBox2 block, Orientation orientation) {
      FormattingObject source = block.getParent() != null ? block.getParent() : block;
      string strategy = source.getProperty(113).getString(source);
      int degrees = orientation;
      if("line-height".Equals(strategy)) {
        switch(degrees) {
          case Orientation.BottomToTop: return new LeadingLineBottomToTop(rc);
          case Orientation.RightToLeft: return new LeadingLineRightToLeft(rc);
          case Orientation.TopToBottom: return new LeadingLineTopToBottom(rc);
          default: return new LeadingLineLeftToRight(rc);
        }
      }
      if("font-height".Equals(strategy)) {
        switch(degrees) {
          case Orientation.BottomToTop: return new LineBottomToTop(rc);
          case Orientation.RightToLeft: return new LineRightToLeft(rc);
          case Orientation.TopToBottom: return new LineTopToBottom(rc);
          default: return new LineLeftToRight(rc);
        }
      }
      switch(degrees) {
        case Orientation.BottomToTop: return new MinimumLineBottomToTop(rc);
        case Orientation.RightToLeft: return new MinimumLineRightToLeft(rc);
        case Orientation.TopToBottom: return new MinimumLineTopToBottom(rc);
        default: return new MinimumLineLeftToRight(rc);
      }
    }
  }
