/// <summary>
/// Names the "border-end-precedence" property and its fixed id. It adds no default, leaving
/// initialise as inherited.
/// </summary>
internal class BorderEndPrecedenceProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "border-end-precedence"; }
	public override short getId() { return 198; }

	public BorderEndPrecedenceProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
