/// <summary>
/// Property named "underline-offset" whose initial specified value, set in initialise, is "600".
/// </summary>
internal class UnderlineOffsetProperty : xslfo.properties.Property
{
	public UnderlineOffsetProperty(PdfWriter rc)
		: base(rc)
	{
	}

	public static string PropertyName()
	{
		return "underline-offset";
	}

	public override string getName()
	{
		return PropertyName();
	}

	public override void initialise(PdfWriter rc)
	{
		setSpecified(rc, "600");
	}
}
