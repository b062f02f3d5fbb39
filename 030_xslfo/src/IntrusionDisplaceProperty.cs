/// <summary>
/// Names the "intrusion-displace" property with a fixed id. No default is set, and the constructor
/// only forwards the writer.
/// </summary>
internal class IntrusionDisplaceProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "intrusion-displace"; }
	public override short getId() { return 136; }
	public IntrusionDisplaceProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
