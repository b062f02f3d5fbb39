/// <summary>
/// Property named "xmlns:fo"; it overrides getName but not initialise.
/// </summary>
internal class XmlnsFoProperty : xslfo.properties.Property
{
	public XmlnsFoProperty(PdfWriter rc)
		: base(rc)
	{
	}

	public static string PropertyName()
	{
		return "xmlns:fo";
	}

	public override string getName()
	{
		return PropertyName();
	}
}
