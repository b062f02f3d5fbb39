/// <summary>
/// A declaration that the writer keeps by name (PdfWriter.AddNamedDestination), such as an
/// fo:color-profile; its attributes are held as properties like any formatting object's.
/// </summary>
internal abstract class NamedDestination : FormattingObject
{
	protected NamedDestination(PdfWriter rc) : base(rc)
	{
	}
}
