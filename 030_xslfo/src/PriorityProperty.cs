/// <summary>
/// Property named "priority" whose constructor sets _type to 7 and whose initial specified value is
/// "0".
/// </summary>
internal class PriorityProperty : xslfo.properties.Property
{
	public PriorityProperty(PdfWriter rc)
		: base(rc)
	{
		_type = 7;
	}

	public static string PropertyName()
	{
		return "priority";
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
