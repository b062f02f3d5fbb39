/// <summary>
/// Pairs one glyph index with one character code; the constructor sets both fields and nothing
/// changes them afterwards.
/// </summary>
internal class GlyphMapping {
  private int glyphIndex;

  private int charCode;

  public GlyphMapping( int glyphIndex, int charCode ) {
      this.glyphIndex = glyphIndex;
      this.charCode = charCode;
  }
}
