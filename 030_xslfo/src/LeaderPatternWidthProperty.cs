/// <summary>
/// Declares "leader-pattern-width" with the keyword default "use-font-metrics" rather than a
/// length. initialise hands that string to setSpecified, and DefaultValue ignores the writer it is
/// given.
/// </summary>
internal class LeaderPatternWidthProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "leader-pattern-width"; }
	public override short getId() { return 150; }
	public LeaderPatternWidthProperty(PdfWriter rc) : base(rc) {
    }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, LeaderPatternWidthProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "use-font-metrics";
	}

	public override string getName() { return PropertyName(); }
} // class
