/*
 * Describes one font face. The logical-font constructor also marks the face logical, and both
 * constructors set the display name to "[builtin]".
 */
using xslfo;

  internal class FontFace {
    public string Name;
    public string DisplayName;
    public string FileName;
    public bool IsAvailable;
    public bool IsSubstituted;

    public bool IsLogical;
    public IFont LogicalFont;

    public FontFace() {
      this.DisplayName = "[builtin]";
    }

    public FontFace(IFont logicalFont) {
      this.IsLogical = true;
      this.LogicalFont = logicalFont;
      this.DisplayName = "[builtin]";
    }
}
