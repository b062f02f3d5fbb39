/// <summary>
/// Names the "color-profile-name" property with a fixed id. It has no default of its own, and its
/// constructor only forwards the writer.
/// </summary>
internal class ColorProfileNameProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "color-profile-name"; }
	public override short getId() { return 132; }
	public ColorProfileNameProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
