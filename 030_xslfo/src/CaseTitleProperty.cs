/// <summary>
/// Names the "case-title" property with a fixed id. It sets no default, since initialise is not
/// overridden.
/// </summary>
internal class CaseTitleProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "case-title"; }
	public override short getId() { return 157; }
        
	public CaseTitleProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
