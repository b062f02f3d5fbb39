/// <summary>
/// Declares "rule-style" with the default "solid". initialise passes DefaultValue's result to
/// setSpecified, and that result is the same string for any writer.
/// </summary>
internal class RuleStyleProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "rule-style"; }
        public override short getId() { return 152; }
        
	public RuleStyleProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
		setSpecified(rc, RuleStyleProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return "solid"; }
        
	public override string getName() { return PropertyName(); }
} // class
