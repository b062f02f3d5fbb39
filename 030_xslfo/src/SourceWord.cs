/// <summary>
/// Declares every source-word member abstract, so each subclass supplies position, area sizes, font
/// size, baseline shift and disconnect.
/// </summary>
internal abstract class SourceWord : ISourceWord {
	public abstract float getSourceWordX();
	public abstract float getSourceWordY();
	public abstract float getSourceAreaWidthMps();
	public abstract float getSourceAreaHeightMps();
	public abstract float getCachedFontSize();
	public abstract float getBaselineShift();
	public abstract void disconnectSourceWordsFromParentPages();
}
