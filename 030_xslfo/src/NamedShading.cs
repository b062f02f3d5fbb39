/// <summary>
/// A shading dictionary that a form XObject uses, with the resource name it is listed under in
/// the page's /Shading resources.
/// </summary>
internal class NamedShading : PdfDictionary2
{
	private readonly PdfName name;

	public NamedShading(string name) : base(0)
	{
		this.name = new PdfName(name);
	}

	public PdfName GetNameBytes()
	{
		return name;
	}
}
