/// <summary>
/// Names the "master-reference" property with a fixed id. It has no default, since initialise is
/// inherited from Property.
/// </summary>
internal class MasterReferenceProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "master-reference"; }
	public override short getId() { return 186; }
	public MasterReferenceProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
