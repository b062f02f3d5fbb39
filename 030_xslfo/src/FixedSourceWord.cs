/// <summary>
/// Source word built from fixed values that are given at construction and returned unchanged. Width
/// and height are stored as integers, the baseline shift is always zero, and disconnecting does
/// nothing because it wraps no other word.
/// </summary>
internal class FixedSourceWord : SourceWord {
	private float x;
	private float y;
	private int width;
	private int height;
	private float fontSize;
	public FixedSourceWord(float x, float y, float fontSize, int width, int height) {
		this.x = x;
		this.y = y;
		this.fontSize = fontSize;
		this.width = width;
		this.height = height;
	}
	public override float getSourceWordX() {
		return this.x;
	}
	public override float getSourceWordY() {
		return this.y;
	}
	public override float getSourceAreaWidthMps() {
		return (float)this.width;
	}
	public override float getSourceAreaHeightMps() {
		return (float)this.height;
	}
	public override float getCachedFontSize() {
		return this.fontSize;
	}
	public override float getBaselineShift() {
		return 0f;
	}
	public override void disconnectSourceWordsFromParentPages() {
	}
}
