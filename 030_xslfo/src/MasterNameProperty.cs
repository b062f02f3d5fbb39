/// <summary>
/// Names the "master-name" property with a fixed id. It sets no default, and its constructor only
/// forwards the writer.
/// </summary>
internal class MasterNameProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "master-name"; }
	public override short getId() { return 185; }
	public MasterNameProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
