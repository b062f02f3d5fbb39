/// <summary>
/// Names the "float" property with a fixed id. No default is set, and the constructor only forwards
/// the writer.
/// </summary>
internal class FloatProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "float"; }
	public override short getId() { return 135; }
	public FloatProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
