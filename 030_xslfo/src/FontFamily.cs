  /// <summary>
  /// Groups up to four faces of one family by style; any of them may be null.
  /// </summary>
  internal class FontFamily {
    public FontFace Normal;
    public FontFace Bold;
    public FontFace Italic;
    public FontFace BoldItalic;

    public FontFamily() {
    }
}
