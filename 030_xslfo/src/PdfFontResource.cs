/// <summary>
/// Holds a resource name. These new members hide the base members of the same name, so which one is
/// called depends on the static type used.
/// </summary>
internal abstract class PdfFontResource : PdfStream {
	private PdfName resourceName;
	protected abstract bool usesFonts();
	public PdfFontResource(int number)
		: base(number) {
	}
	public new PdfName GetResourceName() {
		return this.resourceName;
	}
	/// <summary>
	/// Despite its name, this sets the resource name.
	/// </summary>
	public new void ContainsKey(PdfName name) {
		this.resourceName = name;
	}
}
