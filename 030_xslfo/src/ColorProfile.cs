/// <summary>
/// An fo:color-profile declaration ("rgb" or "cmyk"); its src, color-profile-name and
/// rendering-intent attributes are kept as properties.
/// </summary>
internal class ColorProfile : NamedDestination
{
	public ColorProfile(PdfWriter rc) : base(rc)
	{
	}
}
