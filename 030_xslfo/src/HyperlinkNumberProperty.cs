/// <summary>
/// Property named "hyperlinknumber" whose initial specified value, set in initialise, is "0".
/// </summary>
internal class HyperlinkNumberProperty : xslfo.properties.Property
{
	public HyperlinkNumberProperty(PdfWriter rc)
		: base(rc)
	{
	}

	public static string PropertyName()
	{
		return "hyperlinknumber";
	}

	public override string getName()
	{
		return PropertyName();
	}

	public override void initialise(PdfWriter rc)
	{
		setSpecified(rc, "0");
	}
}
