/// <summary>
/// Builds "precedence" on KeywordProperty and overrides getBooleanTrue to return "true". The
/// default "auto", passed to setSpecified by initialise, is a keyword rather than that true string.
/// </summary>
internal class PrecedenceProperty : KeywordProperty {
	//ATTLIST
	public static string PropertyName() { return "precedence"; }
	public override short getId() { return 193; }
	protected override string getBooleanTrue() { return "true"; }
	public PrecedenceProperty(PdfWriter rc) : base(rc) {
}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, PrecedenceProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "auto";
	}


	public override string getName() { return PropertyName(); }
} // class
