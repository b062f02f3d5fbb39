/// <summary>
/// Names the "clip" property with a fixed id. No default is set because initialise is inherited
/// from Property.
/// </summary>
internal class ClipProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "clip"; }
	public override short getId() { return 144; }
	public ClipProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
