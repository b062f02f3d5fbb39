/// <summary>
/// Names the "border-start-precedence" property with a fixed short id. It overrides neither
/// initialise nor any value handling inherited from Property.
/// </summary>
internal class BorderStartPrecedenceProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "border-start-precedence"; }
                    public override short getId() { return 200; }

	public BorderStartPrecedenceProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
