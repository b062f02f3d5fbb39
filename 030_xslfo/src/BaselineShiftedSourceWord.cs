/// <summary>
/// Presents another source word with its vertical position moved by that word's baseline shift
/// scaled by 0.001 and passes every other value through unchanged. Its own shift reads 0, so the
/// offset is not applied twice. Example: y 500 with shift 2000 gives 502.
/// </summary>
internal class BaselineShiftedSourceWord : SourceWord {
	private ISourceWord inner;
	public BaselineShiftedSourceWord(ISourceWord other) {
		this.inner = other;
	}
	public override float getSourceWordX() {
		return this.inner.getSourceWordX();
	}
	public override float getSourceWordY() {
		float y = this.inner.getSourceWordY();
		y += this.inner.getBaselineShift() * 0.001f;
		return y;
	}
	public override float getSourceAreaWidthMps() {
		return this.inner.getSourceAreaWidthMps();
	}
	public override float getSourceAreaHeightMps() {
		return this.inner.getSourceAreaHeightMps();
	}
	public override float getCachedFontSize() {
		return this.inner.getCachedFontSize();
	}
	public override float getBaselineShift() {
		return 0f;
	}
	public override void disconnectSourceWordsFromParentPages() {
		if (this.inner != null) {
			this.inner.disconnectSourceWordsFromParentPages();
		}
	}
}
