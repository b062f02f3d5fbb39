/// <summary>
/// Names the "clear" property with a fixed id. No default is set, and the constructor only forwards
/// the writer.
/// </summary>
internal class ClearProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "clear"; }
	public override short getId() { return 134; }
	public ClearProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
