/// <summary>
/// Declares "odd-or-even" with the default "any". initialise passes that string to setSpecified,
/// and DefaultValue ignores its writer argument, so every instance gets the same default.
/// </summary>
internal class OddOrEvenProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "odd-or-even"; }
	public override short getId() { return 189; }
	public OddOrEvenProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, OddOrEvenProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "any";
	}

	public override string getName() { return PropertyName(); }
} // class
