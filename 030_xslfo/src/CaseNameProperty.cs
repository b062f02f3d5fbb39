/// <summary>
/// Names the "case-name" property with a fixed id. It sets no default, since initialise is not
/// overridden.
/// </summary>
internal class CaseNameProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "case-name"; }
	public override short getId() { return 156; }
        
	public CaseNameProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
