/// <summary>
/// Names the "border-after-precedence" property and returns a fixed id. It sets no default of its
/// own, so initialise comes unchanged from Property.
/// </summary>
internal class BorderAfterPrecedenceProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "border-after-precedence"; }
	public override short getId() { return 195; }

	public BorderAfterPrecedenceProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
