/// <summary>
/// Property named "underline-height" whose initial specified value, set in initialise, is "100".
/// </summary>
internal class UnderlineHeightProperty : xslfo.properties.Property
{
	public UnderlineHeightProperty(PdfWriter rc)
		: base(rc)
	{
	}

	public static string PropertyName()
	{
		return "underline-height";
	}

	public override string getName()
	{
		return PropertyName();
	}

	public override void initialise(PdfWriter rc)
	{
		setSpecified(rc, "100");
	}
}
