/// <summary>
/// Holds a resource name.
/// </summary>
internal abstract class PdfFontResource : PdfStream {
	/// <summary>
	/// Null until SetResourceName runs; the getter returns whatever was last set, including null.
	/// </summary>
	private PdfName resourceName;
	protected abstract bool usesFonts();
	public PdfFontResource(int number)
		: base(number) {
	}
	public PdfName GetResourceName() {
		return this.resourceName;
	}
	public void SetResourceName(PdfName name) {
		this.resourceName = name;
	}
}
